using System;
using System.IO;
using UnityEngine;

namespace MIVEFEN.GoogleDriveAccess
{
	public static class FileHelper
	{
		// The game runs as a player here, never inside the editor.
		public static bool IsEditor()
		{
			return false;
		}

		public static void WriteAllText(string path, string text)
		{
			string folder = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(folder))
			{
				Directory.CreateDirectory(folder);
			}
			File.WriteAllText(path, text);
		}

		public static string ReadAllText(string path)
		{
			return File.ReadAllText(path);
		}

		public static bool DoesFileExist(string path)
		{
			return File.Exists(path);
		}

		public static void ClearDirectory(string path)
		{
			DirectoryInfo directory = new DirectoryInfo(path);
			if (!directory.Exists)
			{
				return;
			}
			foreach (FileInfo file in directory.GetFiles())
			{
				file.Delete();
			}
			foreach (DirectoryInfo child in directory.GetDirectories())
			{
				child.Delete(true);
			}
		}

		// The editor re-imports changed assets here; a player has no asset database.
		public static void RefreshIfEditor()
		{
		}

		// The asset's file in the Resources folder beside the program (where the editor would give its Assets path).
		public static string GetEditorAssetPath(UnityEngine.Object asset)
		{
			string root = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!asset || !Directory.Exists(root))
			{
				return null;
			}
			string[] found = Directory.GetFiles(root, asset.name + ".*", SearchOption.AllDirectories);
			return found.Length == 0 ? null : found[0].Replace('\\', '/');
		}
	}
}
