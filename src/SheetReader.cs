using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

/// <summary>
/// Reads books: a book is a folder of CSV files, one a sheet, first line the column names. Load
/// refreshes a book's local copy from the cloud and tells the listeners whether the cloud answered.
/// </summary>
public static class SheetReader
{
	/// <summary>
	/// The local books, shipped beside the program.
	/// </summary>
	public static string booksFolder = Path.Combine(AppContext.BaseDirectory, "Books");

	private static Action<string, bool> onLoad;

	public static void AddOnLoadListener(Action<string, bool> listener) {
		onLoad += listener;
	}

	public static void RemoveOnLoadListener(Action<string, bool> listener) {
		onLoad -= listener;
	}

	/// <summary>
	/// The cloud's book, when it has one, becomes the book's local copy.
	/// </summary>
	public static void Load(string bookId) {
		Dictionary<string, string> sheets = CloudSpreadsheet.Download(bookId);
		if (sheets != null) {
			string folder = Path.Combine(booksFolder, bookId);
			if (Directory.Exists(folder)) {
				Directory.Delete(folder, true);
			}
			Directory.CreateDirectory(folder);
			foreach (KeyValuePair<string, string> sheet in sheets) {
				File.WriteAllText(Path.Combine(folder, sheet.Key + ".csv"), sheet.Value);
			}
		}
		if (onLoad != null) {
			onLoad(bookId, sheets != null);
		}
	}

	/// <summary>
	/// One T a row, its public fields filled by column name; null when there is no such sheet or no row.
	/// </summary>
	public static T[] ReadSheet<T>(string bookId, string sheetName) where T : new() {
		string[][] cells = ReadCells(bookId, sheetName);
		if (cells == null || cells.Length < 2) {
			return null;
		}
		FieldInfo[] fields = Array.ConvertAll(cells[0], column => typeof(T).GetField(column));
		T[] rows = new T[cells.Length - 1];
		for (int row = 1; row < cells.Length; row++) {
			object item = new T();
			for (int column = 0; column < fields.Length; column++) {
				if (fields[column] != null) {
					fields[column].SetValue(item, Convert.ChangeType(cells[row][column], fields[column].FieldType, CultureInfo.InvariantCulture));
				}
			}
			rows[row - 1] = (T)item;
		}
		return rows;
	}

	public static SheetTable<T> ReadTable<T>(string bookId, string sheetName) {
		string[][] cells = ReadCells(bookId, sheetName);
		return cells == null ? null : new SheetTable<T>(cells);
	}

	private static string[][] ReadCells(string bookId, string sheetName) {
		string file = Path.Combine(booksFolder, bookId, sheetName + ".csv");
		if (!File.Exists(file)) {
			return null;
		}
		List<string[]> cells = new List<string[]>();
		foreach (string line in File.ReadAllLines(file)) {
			string trimmed = line.Trim();
			if (trimmed.Length > 0) {
				cells.Add(trimmed.Split(','));
			}
		}
		return cells.ToArray();
	}
}
