 using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace MelvaLia.Model
{
	/// <summary>
	/// Exports a fixed list of registry keys with reg.exe and concatenates them into one text file.
	/// </summary>
	internal class RegistryCollector :IInfoCollector<string>
	{
		string outputFilePath { get; set; }
		public RegistryCollector(string outputFilePath)
		{
			this.outputFilePath = outputFilePath;
		}

		static List<string> GetKeyPathsToExport()
		{
			List<string> result = new List<string>();

			result.Add("HKCU\\Software\\DalmeDex");
			result.Add("HKLM\\Software\\Microsoft\\Office");
			result.Add("HKCU\\Software\\Microsoft\\Office");

			result.Add("HKLM\\Software\\Policies");
			result.Add("HKCU\\Software\\Policies");
			result.Add("HKLM\\Software\\Microsoft\\Windows\\CurrentVersion\\Policies");
			result.Add("HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\Policies");
			result.Add("HKCU\\Software\\Classes");
			
			
		

			result.Add("HKLM\\Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall");
			result.Add("HKLM\\Software\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall");
			result.Add("HKLM\\Software\\Microsoft\\NET Framework Setup");

			return result;
		}

		public string CollectInfo()
		{
			// Truncates any earlier output so results from one run are not appended to the last.
			File.WriteAllText(outputFilePath, string.Empty);
			// GetTempFileName creates the file; it is deleted so reg.exe export writes a new one
			// instead of hitting an existing file.
			string tempFile = Path.GetTempFileName();
			File.Delete(tempFile);

			

			foreach (var exportPath in GetKeyPathsToExport())
			{
				try
				{
					using (Process process = new Process())
					{
						process.StartInfo.FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "reg.exe");
						process.StartInfo.Arguments = string.Format("export \"{0}\" \"{1}\"", exportPath, tempFile);
						process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
						process.Start();

						// Waits at most 10 seconds per key; a slow export may be read while
						// unfinished.
						process.WaitForExit(10 * 1000);

						// reg.exe writes nothing for a missing key, so absent keys just add
						// nothing.
						if (File.Exists(tempFile))
						{
							File.AppendAllText(outputFilePath, File.ReadAllText(tempFile));
						}
					}
				}
				catch
				{
				}
				finally
				{
					// Cleared after every key so the next export starts without a file and stale
					// content is never appended twice.
					File.Delete(tempFile);
				}
			}

			return outputFilePath;
		}


	}
}
