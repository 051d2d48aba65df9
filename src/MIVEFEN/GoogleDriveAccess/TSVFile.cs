/*
 * A serializable entry for one spreadsheet file, plus a status and progress that are kept only at
 * runtime.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace MIVEFEN.GoogleDriveAccess
{
	[Serializable]
	public class TSVFile
	{
		public string internalName;
		public string id;
		public string gid;
		public int descriptorRow = -1;

		// JsonUtility has no DateTime, so the date is kept as round-trip text.
		[SerializeField]
		string modified;

		[NonSerialized]
		public FileUpdateStatus status;
		[NonSerialized]
		public float progress;

		public DateTime modifiedDate
		{
			// An empty or missing date reads as DateTime.MinValue, and RoundtripKind restores the
			// Kind written by the "o" format.
			get { return string.IsNullOrEmpty(modified) ? DateTime.MinValue : DateTime.Parse(modified, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind); }
			set { modified = value.ToString("o", CultureInfo.InvariantCulture); }
		}
	}
}
