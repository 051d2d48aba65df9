/*
 * Turns tab-separated text into rows that can be looked up by column name. GetMatrixFromTSVText
 * splits the text into a rectangular grid of cells. GetDataFromTSVText takes one row of that grid
 * as the header, drops blank header columns, and builds a Row for each later line, honouring the
 * #IGNORE and #EOF markers in the first cell. All Rows share the one compacted key array and keep
 * their values in the same column order, so a lookup finds a key's position and reads that value
 * slot. The file variants read the whole file and pass its text on.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Text;
using System.Linq;

namespace MIVEFEN.GoogleDriveAccess
{
	public class TSVData : IEnumerable<TSVData.Row>
	{
		/// <summary>
		/// One data line, whose values line up by position with the shared key array given to Init.
		/// </summary>
		public class Row : IEnumerable<KeyValuePair<string, string>>
		{
			string[] keys;
			string[] values;

			public string this[string key]
			{
				get
				{
					// A missing key gives index -1, so this indexer throws; use TryGetValue when
					// the key may be absent.
					var index = Array.IndexOf(keys, key);
					return values[index];
				}
			}

			public void Init(string[] keys, string[] values)
			{
				this.keys = keys;
				this.values = values;
			}

			public bool ContainsKey(string key)
			{
				return keys.Contains(key);
			}

			public bool TryGetValue(string key, out string val)
			{
				var index = Array.IndexOf(keys, key);
				if (index != -1)
				{
					val = values[index];
					return true;
				}
				else
				{
					val = null;
					return false;
				}
			}

			public int Count
			{
				get
				{
					return values.Length;
				}
			}

			public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
			{
				for (int i = 0; i < keys.Length; i++)
				{
					yield return new KeyValuePair<string, string>(keys[i], values[i]);
				}
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			public string DebugKeysString()
			{
				return ToPrintableString(keys.ToList());
			}

			public string DebugValsString()
			{
				return ToPrintableString(values.ToList());
			}

			public string ToDebugString()
			{
				string str = "{";
				for (int i = 0; i < keys.Length; i++)
				{
					str += "\n\t" + keys[i] + ": " + values[i];
				}
				str += "\n}";
				return str;
			}

			/// <summary>
			/// Joins the items with comma and space inside brackets, for example [id, name]. An
			/// empty list gives [].
			/// </summary>
			public static string ToPrintableString<T>(List<T> list)
			{
				if (list.Count > 0)
				{
					StringBuilder builder = new StringBuilder();
					builder.Append('[').Append(list[0]);
					for (int i = 1; i < list.Count; i++)
					{
						builder.Append(',').Append(' ').Append(list[i]);
					}
					builder.Append(']');
					return builder.ToString();
				}
				return "[]";
			}
		}

		/// <summary>
		/// The descriptor row number counts from 1. The default of 2 makes the second line the
		/// header and skips the first line.
		/// </summary>
		const int DefaultDescriptorRowNumber = 2;

		string[] keys = new string[0];
		List<Row> rows = new List<Row>();

		public TSVData() { }

		public Row this[int rowIndex]
		{
			get
			{
				return rows[rowIndex];
			}
		}

		public int Count
		{
			get
			{
				return rows.Count;
			}
		}

		private void Add(Row rowDict)
		{
			rows.Add(rowDict);
		}

		public Row FindRow(Predicate<Row> predicate)
		{
			foreach (var r in rows)
			{
				if (predicate(r))
				{
					return r;
				}
			}
			return null;
		}

		public IEnumerator<Row> GetEnumerator()
		{
			return rows.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public static TSVData GetDataFromTSVFile(string filePath, int descriptorRowNumber = -1)
		{
			using (var r = File.OpenText(filePath))
			{
				return GetDataFromTSVText(r.ReadToEnd(), descriptorRowNumber);
			}
		}

		static string[] newlineChars = new string[] { "\r\n", "\n" };

		public static TSVData GetDataFromTSVText(string text, int descriptorRowNumber = -1)
		{
			// Passing -1 picks the default. Any other value is taken as the 1-based header line.
			int descRowNum = descriptorRowNumber == -1 ? DefaultDescriptorRowNumber : descriptorRowNumber;
			TSVData data = new TSVData();
			var matrix = GetMatrixFromTSVText(text);
			// no data present
			if (matrix.Length < descRowNum)
			{
				return data;
			}
			// no keys present, return empty presentation
			if (matrix.Length == descRowNum)
			{
				return data;
			}
			// The header cells are trimmed in place, so a key such as " name " matches lookups for
			// "name".
			string[] keys = matrix[descRowNum - 1];
			for (int i = 0; i < keys.Length; i++)
			{
				keys[i] = keys[i].Trim();
			}
			string[] newKeys = Array.FindAll(keys, d => !string.IsNullOrEmpty(d));
			// Maps each original column to its slot in the compacted keys, or -1 for a blank
			// header. For the header [id, "", name], newKeys is [id, name] and keyIndexes is [0,
			// -1, 1]. A repeated key maps to the first copy's slot, so the later column's value
			// overwrites the earlier one.
			int[] keyIndexes = new int[keys.Length];
			for (int i = 0; i < keys.Length; i++)
			{
				var key = keys[i];
				if (string.IsNullOrEmpty(key))
				{
					keyIndexes[i] = -1;
				}
				else
				{
					keyIndexes[i] = Array.IndexOf(newKeys, key);
				}
			}
			data.keys = newKeys;

			for (int r = descRowNum; r < matrix.Length; r++)
			{
				string[] row = matrix[r];
				// Only the first cell is checked for the markers. An #IGNORE line is skipped, and
				// an #EOF line ends parsing, so lines after it are never read.
				if (row[0] == "#IGNORE")
				{
					continue;
				}
				if (row[0] == "#EOF")
				{
					break;
				}
				// A line break at the end of the text leaves an empty last line, which is no row.
				if (r == matrix.Length - 1 && text.EndsWith("\n"))
				{
					break;
				}
				string[] newRow = new string[newKeys.Length];
				for (int k = 0; k < keys.Length; k++)
				{
					if (keyIndexes[k] == -1)
					{
						continue;
					}
					newRow[keyIndexes[k]] = row[k];
				}
				Row rowData = new Row();
				// Every row gets the same key array instead of its own copy.
				rowData.Init(data.keys, newRow);
				data.Add(rowData);
			}

			return data;
		}

		public static string[][] GetMatrixFromTSVFile(string filePath)
		{
			using (var r = File.OpenText(filePath))
			{
				return GetMatrixFromTSVText(r.ReadToEnd());
			}
		}

		public static string[][] GetMatrixFromTSVText(string text)
		{
			// Both CRLF and LF line ends are accepted. Listing "\r\n" before "\n" keeps a Windows
			// line end from leaving a stray "\r" at the end of the line.
			string[] lines = text.Split(newlineChars, StringSplitOptions.None);
			string[][] matrix = new string[lines.Length][];
			if (lines.Length > 0)
			{
				// The first line's tab count sets the width of every row. With "a\tb\tc" first, a
				// later line "x" becomes [x, "", ""], and a line with four cells loses its fourth.
				int columnLength = lines[0].Split('\t').Length;
				for (int i = 0; i < matrix.Length; i++)
				{
					matrix[i] = new string[columnLength];
				}

				for (int i = 0; i < matrix.Length; i++)
				{
					string[] parts = lines[i].Split('\t');
					for (int j = 0; j < columnLength; j++)
					{
						matrix[i][j] = j < parts.Length ? parts[j] : string.Empty;
					}
				}
			}

			return matrix;
		}

		static string GetTag()
		{
			return "[TSVData] ";
		}
	}
}
