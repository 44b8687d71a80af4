// Stand-in for the cloud spreadsheet service, which can't be had here: it serves the books of the
// folder that the environment variable CLOUD_BOOKS names, a book being a folder with a CSV file a
// sheet. When the variable is absent or that folder has no such book, the cloud is unavailable.
using System;
using System.Collections.Generic;
using System.IO;

public static class CloudSpreadsheet {
	/// <summary>
	/// The book's sheets by name, each its CSV text; null when the cloud is unavailable.
	/// </summary>
	public static Dictionary<string, string> Download(string bookId) {
		string folder = Environment.GetEnvironmentVariable("CLOUD_BOOKS");
		if (string.IsNullOrEmpty(folder) || !Directory.Exists(Path.Combine(folder, bookId))) return null;

		Dictionary<string, string> sheets = new Dictionary<string, string>();
		foreach (string file in Directory.GetFiles(Path.Combine(folder, bookId), "*.csv")) {
			sheets[Path.GetFileNameWithoutExtension(file)] = File.ReadAllText(file);
		}
		return sheets;
	}
}
