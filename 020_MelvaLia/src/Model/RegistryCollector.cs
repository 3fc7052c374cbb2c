 /*
  * Builds one text file that combines the registry exports of a fixed list of keys. Each key is
  * exported to a temporary file and appended to the output, and the temporary file is deleted
  * before the next key. On Windows reg.exe does the export. On other platforms, ExportKey and
  * AppendKey write the same text format through the registry API. A key that cannot be exported is
  * skipped without stopping the rest.
  */
 using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace MelvaLia.Model
{
	internal class RegistryCollector :IInfoCollector<string>
	{
		string outputFilePath { get; set; }
		public RegistryCollector(string outputFilePath)
		{
			this.outputFilePath = outputFilePath;
		}

		/// <summary>
		/// Each path starts with a hive abbreviation (HKLM or HKCU) and a backslash. ExportKey
		/// relies on that form when it splits off the hive.
		/// </summary>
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
			// Empties the output first, so content from an earlier run is never appended to.
			File.WriteAllText(outputFilePath, string.Empty);
			string tempFile = Path.GetTempFileName();
			// Only the unique name is kept, not the file. That way File.Exists shows whether the
			// current export actually produced output.
			File.Delete(tempFile);

			

			foreach (var exportPath in GetKeyPathsToExport())
			{
				try
				{
					// reg.exe exists only on Windows: elsewhere the key is written in its export
					// format through the registry API.
					if (Environment.OSVersion.Platform != PlatformID.Win32NT)
					{
						ExportKey(exportPath, tempFile);
						if (File.Exists(tempFile))
						{
							// Each key's chunk starts with its own header line, so the combined
							// file repeats the header once per exported key.
							File.AppendAllText(outputFilePath, File.ReadAllText(tempFile));
						}
						continue;
					}

					using (Process process = new Process())
					{
						process.StartInfo.FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "reg.exe");
						process.StartInfo.Arguments = string.Format("export \"{0}\" \"{1}\"", exportPath, tempFile);
						process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
						process.Start();

						// Waits at most 10 seconds per key; a slower export is stopped and its
						// partial output skipped.
						if (!process.WaitForExit(10 * 1000))
						{
							process.Kill();
							process.WaitForExit();
							continue;
						}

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
					// Deleting the temporary file after every key, on success, timeout or
					// exception, keeps one key's output from being appended again under the next
					// key.
					File.Delete(tempFile);
				}
			}

			return outputFilePath;
		}

		/// <summary>
		/// Writes the key and its subkeys as "reg.exe export" does (UTF-16, one [section] per key);
		/// writes nothing when the key does not exist.
		/// </summary>
		private static void ExportKey(string keyPath, string filePath)
		{
			int slash = keyPath.IndexOf('\\');
			string hive = keyPath.Substring(0, slash);
			// Any hive text other than "HKLM" is read from the current-user hive.
			RegistryKey root = hive == "HKLM" ? Registry.LocalMachine : Registry.CurrentUser;
			using (RegistryKey key = root.OpenSubKey(keyPath.Substring(slash + 1)))
			{
				if (key == null)
					return;

				StringBuilder builder = new StringBuilder("Windows Registry Editor Version 5.00\r\n");
				// For "HKLM\Software\Policies" the section name becomes
				// HKEY_LOCAL_MACHINE\Software\Policies, because the rest of the path keeps its
				// leading backslash.
				AppendKey(builder, (hive == "HKLM" ? "HKEY_LOCAL_MACHINE" : "HKEY_CURRENT_USER") + keyPath.Substring(slash), key);
				File.WriteAllText(filePath, builder.ToString(), Encoding.Unicode);
			}
		}

		/// <summary>
		/// Walks the tree depth-first. Each key's values are written before its subkeys, and every
		/// subkey gets its own section named parent\child.
		/// </summary>
		private static void AppendKey(StringBuilder builder, string name, RegistryKey key)
		{
			builder.AppendFormat("\r\n[{0}]\r\n", name);
			foreach (string valueName in key.GetValueNames())
			{
				// DoNotExpandEnvironmentNames keeps expandable strings as stored, for example
				// "%TEMP%\x", so the hex(2) form records the raw text.
				object value = key.GetValue(valueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
				string data;
				switch (key.GetValueKind(valueName))
				{
					case RegistryValueKind.String:
						data = "\"" + ((string)value).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
						break;
					case RegistryValueKind.DWord:
						// Formats the value as eight lowercase hex digits: 255 gives
						// dword:000000ff, and -1 gives dword:ffffffff.
						data = "dword:" + ((int)value).ToString("x8");
						break;
					case RegistryValueKind.ExpandString:
						data = "hex(2):" + ToHex(Encoding.Unicode.GetBytes((string)value + "\0"));
						break;
					case RegistryValueKind.MultiString:
						// Strings are joined with NUL separators and end with a double NUL. For
						// example, {"a","b"} is encoded as the UTF-16 text a\0b\0\0.
						data = "hex(7):" + ToHex(Encoding.Unicode.GetBytes(string.Join("\0", (string[])value) + "\0\0"));
						break;
					case RegistryValueKind.QWord:
						data = "hex(b):" + ToHex(BitConverter.GetBytes((long)value));
						break;
					default:
						// Binary data and any other kind go through here. A value that is not a
						// byte array is written as an empty "hex:".
						data = "hex:" + ToHex(value as byte[] ?? new byte[0]);
						break;
				}
				// An empty value name is the key's default value, which the format writes as @.
				builder.AppendFormat("{0}={1}\r\n", string.IsNullOrEmpty(valueName) ? "@" : "\"" + valueName + "\"", data);
			}
			foreach (string subKeyName in key.GetSubKeyNames())
			{
				using (RegistryKey subKey = key.OpenSubKey(subKeyName))
				{
					// Subkeys that cannot be opened come back as null and are left out, while
					// their siblings are still written.
					if (subKey != null)
						AppendKey(builder, name + "\\" + subKeyName, subKey);
				}
			}
		}

		private static string ToHex(byte[] bytes)
		{
			// BitConverter gives text like "0A-FF". The dashes become commas and the letters are
			// lowercased, which yields "0a,ff".
			return BitConverter.ToString(bytes).Replace('-', ',').ToLowerInvariant();
		}


	}
}
