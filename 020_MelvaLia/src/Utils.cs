using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using MelvaLia.Properties;

namespace MelvaLia
{
	/// <summary>
	/// Paths of the product's application data and the zip step of the collection.
	/// </summary>
	public static class Utils
	{
		/// <summary>
		/// %APPDATA%\&lt;AppDataWDFolderName&gt;, the folder of the plug-in's logs and data; created
		/// when create is true.
		/// </summary>
		public static string GetDalmeDexPath(bool create)
		{
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Resources.AppDataWDFolderName);
			if (create)
			{
				Directory.CreateDirectory(path);
			}
			return path;
		}

		/// <summary>
		/// Writes the files into a new zip at zipPath, each under its own file name (no folders);
		/// a name met again gets " (2)", " (3)"... before its extension. Files still open for
		/// writing (active logs) are read as they are.
		/// </summary>
		public static void ZipFiles(string[] files, string zipPath)
		{
			HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			using (FileStream zipStream = new FileStream(zipPath, FileMode.Create, FileAccess.Write))
			using (ZipArchive archive = new ZipArchive(zipStream, ZipArchiveMode.Create))
			{
				foreach (string file in files)
				{
					string name = Path.GetFileName(file);
					for (int i = 2; !names.Add(name); i++)
					{
						name = string.Format("{0} ({1}){2}", Path.GetFileNameWithoutExtension(file), i, Path.GetExtension(file));
					}

					ZipArchiveEntry entry = archive.CreateEntry(name);
					entry.LastWriteTime = File.GetLastWriteTime(file);
					using (FileStream source = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
					using (Stream target = entry.Open())
					{
						source.CopyTo(target);
					}
				}
			}
		}
	}
}
