using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// A sheet by rows: rowNames holds the first column in sheet order, and GetRow maps the other columns'
/// names to that row's values.
/// </summary>
public class SheetTable<T>
{
	public List<string> rowNames = new List<string>();
	private Dictionary<string, Dictionary<string, T>> rows = new Dictionary<string, Dictionary<string, T>>();

	/// <summary>
	/// cells[0] holds the column names.
	/// </summary>
	public SheetTable(string[][] cells) {
		for (int row = 1; row < cells.Length; row++) {
			Dictionary<string, T> values = new Dictionary<string, T>();
			for (int column = 1; column < cells[0].Length; column++) {
				values[cells[0][column]] = (T)Convert.ChangeType(cells[row][column], typeof(T), CultureInfo.InvariantCulture);
			}
			rowNames.Add(cells[row][0]);
			rows[cells[row][0]] = values;
		}
	}

	public Dictionary<string, T> GetRow(string name) {
		return rows[name];
	}
}
