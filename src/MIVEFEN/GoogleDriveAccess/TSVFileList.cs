/*
 * A serializable list of TSV file entries with spreadsheet settings, looked up by name and saved
 * to and from JSON through JsonUtility.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MIVEFEN.GoogleDriveAccess
{
	// Files are kept in a list keyed by internalName, because JsonUtility cannot serialize dictionaries.
	[Serializable]
	public class TSVFileList
	{
		public string spreadsheetId;
		public string editorTSVStorageOverride;
		public List<TSVFile> files = new List<TSVFile>();

		public TSVFile this[string internalName]
		{
			// Linear search that returns the first entry with that name, or null when there is
			// none.
			get { return files.Find(f => f.internalName == internalName); }
		}

		public bool TryGetValue(string internalName, out TSVFile file)
		{
			file = this[internalName];
			return file != null;
		}

		public string ToJson()
		{
			// Passing true pretty-prints the JSON.
			return JsonUtility.ToJson(this, true);
		}

		public static TSVFileList FromJson(string json)
		{
			return JsonUtility.FromJson<TSVFileList>(json);
		}
	}
}
