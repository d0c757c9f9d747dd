using System;
using System.Collections.Generic;

namespace MineSched.Logic.IO {
	public static class Messages {
		/// <summary>
		/// Returns an empty list if the file is missing or any I/O step fails.
		/// </summary>
		public static IEnumerable<string[]> GetMessagesFromCSVFile(string file) {
			var results = new List<string[]>();
			try {
				if (System.IO.File.Exists(file)) {
					// The file is renamed before reading so that later writes go to a new file and
					// no message is read twice.
					var tempFile = file + ".temp";
					System.IO.File.Move(file, tempFile);
					var encoding = System.Text.Encoding.UTF8;
					string[] lines = System.IO.File.ReadAllLines(tempFile, encoding);
					System.IO.File.Delete(tempFile);
					foreach (string line in lines) {
						var messages = GetEntries(line);
						if (messages != null) {
							results.Add(messages);
						}
					}
				}
			}
			catch (Exception) {
				// FileNotFoundException, UnauthorisedAccessException, FileSystemException, etc
				// Don't worry too much if we don't get them, as PSS will continue to run regardless
			}
			return results;
		}

		static string[] GetEntries(string line) {
			// Skip lines that don't have values in the CSV file
			if (line.StartsWith("Time Stamp,Type,Key"))
				return null;

			var r = Util.IO.CSVTools.CSVSplitter;
			string[] strings = r.Split(line);
		  for (int i = 0; i < strings.Length; i++) {
		    // Quotes around each field are removed after splitting.
		    strings[i] = strings[i].Trim('"');
		  }

		  return strings;
		}
	}
}
