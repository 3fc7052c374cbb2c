 /*
  * Gathers a plain-text report of which Office versions are installed, with one line for each
  * component found. For each known version it looks up a path in the HKLM registry, checks that
  * the file exists, and prints its file version: MSO.dll first, then Word, Excel, PowerPoint and
  * Outlook. A 64-bit process searches the 64-bit registry view first and falls back to the 32-bit
  * view only when nothing is found there. A 32-bit process searches the 32-bit view only. Each
  * lookup opens its own key handle and disposes it, so calls share no state apart from the cached
  * version list.
  */
 using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using LeanManagedUtils;
using static LeanManagedUtils.RegUtils;

namespace MelvaLia.Model
{
	internal class BasicOfficeInfoCollector : IInfoCollector<string>
	{
		
		/// <summary>
		/// Built on the first call to GetOfficeVersions and then shared by every instance. Each
		/// entry pairs the number used in registry paths (microsoftVersion) with the year label
		/// printed in the report (publicVersion).
		/// </summary>
		static List<OfficeVersionInfo> officeVersions;
		private static List<OfficeVersionInfo> GetOfficeVersions()
		{
			if (officeVersions == null)
			{
				officeVersions = new List<OfficeVersionInfo>();
				officeVersions.Add(new OfficeVersionInfo(11, "2003"));
				officeVersions.Add(new OfficeVersionInfo(12, "2007"));
				officeVersions.Add(new OfficeVersionInfo(14, "2010"));
				officeVersions.Add(new OfficeVersionInfo(15, "2013"));
			}

			return officeVersions;
		}


		public string CollectInfo()
		{
			var builder = new StringBuilder();
			builder.Append("Installed office versions:");
			builder.Append(Environment.NewLine);
			builder.Append(Environment.NewLine);


			// Each version block holds at most one MSO line and at most one line per application,
			// followed by a blank line. A version that has nothing installed still adds its blank
			// line.
			foreach (var officeVersion in GetOfficeVersions())
			{
				// IntPtr.Size is 4 in a 32-bit process, so the 64-bit view is skipped there. In a
				// 64-bit process the 32-bit view is tried only when the 64-bit lookup returns
				// false. This keeps a component from being reported twice.
				if (IntPtr.Size == 4 || !AddOfficeMsoVersionInfo(builder, officeVersion, RegSAM.WOW64_64Key))
				{
					AddOfficeMsoVersionInfo(builder, officeVersion, RegSAM.WOW64_32Key);
				}

				AddOfficeVersionInfo(builder, officeVersion, "Word", "Winword.exe");
				AddOfficeVersionInfo(builder, officeVersion, "Excel", "excel.exe");
				AddOfficeVersionInfo(builder, officeVersion, "PowerPoint", "powerpnt.exe");
				AddOfficeVersionInfo(builder, officeVersion, "Outlook", "OUTLOOK.exe");
				builder.Append(Environment.NewLine);
			}
			
			return builder.ToString();
		}

		private void AddOfficeVersionInfo(StringBuilder builder, OfficeVersionInfo officeVersion,
			string officeAppFriendlyName, string officeAppFileName)
		{
			// Uses the same view order as the MSO check. The bool overload below reports whether
			// it appended a line.
			if (IntPtr.Size == 4 || !AddOfficeVersionInfo(builder, officeVersion, officeAppFriendlyName, officeAppFileName, RegSAM.WOW64_64Key)) 
			{
				AddOfficeVersionInfo(builder, officeVersion, officeAppFriendlyName, officeAppFileName, RegSAM.WOW64_32Key);
			}
		}

		private bool AddOfficeVersionInfo(StringBuilder builder, OfficeVersionInfo officeVersion, string officeAppFriendlyName, string officeAppFileName, RegSAM regSAM)
		{
			// A null path means the InstallRoot key or its Path value was not found in this view.
			// The method then returns false, so the 32-bit view gets tried.
			string officeAppPath = GetOfficeAppPath(officeAppFriendlyName, officeVersion.microsoftVersion, regSAM);

			if (officeAppPath != null)
			{
				string officeAppFilePath = Path.Combine(officeAppPath, officeAppFileName);

				if (File.Exists(officeAppFilePath))
				{
					// The label shows which registry view held the path. For example, a Word path
					// found through WOW64_32Key prints " x32".
					string bit = regSAM == RegSAM.WOW64_64Key ? " x64" : " x32";

					FileVersionInfo officeAppFileInfo = FileVersionInfo.GetVersionInfo(officeAppFilePath);
					builder.AppendFormat("Office {0} installed with{1} {2} version {3}.", officeVersion.publicVersion, bit, officeAppFriendlyName, officeAppFileInfo.FileVersion);
					builder.Append(Environment.NewLine);
					return true;
				}
			}

			return false;
		}

		private string GetOfficeAppPath(string officeAppFriendlyName, int officeVersion, RegSAM regSAM)
		{
			// For version 14 and "Word" the key is
			// SOFTWARE\Microsoft\Office\14.0\Word\InstallRoot.
			string keyName = string.Format(@"SOFTWARE\Microsoft\Office\{0}.0\{1}\InstallRoot", officeVersion.ToString(),
				officeAppFriendlyName);


			IntPtr resultPtr;

			// The view flag is OR-ed with the read-access flags, so a single call both picks the
			// 32- or 64-bit view and requests query rights.
			int res = RegUtils.RegOpenKeyEx(RegistryHive.LocalMachine, keyName, RegOption.None, regSAM | RegSAM.KEY_QUERY_VALUE | RegSAM.KEY_READ, out resultPtr);

			// A nonzero result is the error code from the open call, for example when the key is
			// absent. Returning null lets callers treat every failure as "not installed in this
			// view".
			if (res != 0 || resultPtr == IntPtr.Zero)
			{
				return null;
			}
				

			using (RegistryKey regKey = RegUtils.PointerToRegistryKey(resultPtr, false, true))
			{
				// GetValue returns null when there is no "Path" value. A value that is not a
				// string would make the cast throw.
				return (string)regKey.GetValue("Path");
			}
		}


		private bool AddOfficeMsoVersionInfo(StringBuilder builder, OfficeVersionInfo officeVersion, RegSAM regSAM)
		{
			string bit = string.Empty;
			string extraMessage = string.Empty;

			// Only a hit in the 64-bit view appends the extra hint about an x64 installation. The
			// 32-bit message ends right after the version.
			if (regSAM == RegSAM.WOW64_64Key)
			{
				bit = " x64";
				extraMessage = " This is often indication for Office x64 installed.";
			}
			else
			{
				bit = " x32";
			}

			string officeMSOPath = GetOfficeMSOPath(officeVersion.microsoftVersion, regSAM);

			// Both conditions are needed, because the registry can still point at a file that no
			// longer exists on disk.
			if (officeMSOPath != null && File.Exists(officeMSOPath))
			{
				FileVersionInfo officeAppFileInfo = FileVersionInfo.GetVersionInfo(officeMSOPath);
				builder.AppendFormat("Office {0} installed with{1} MSO.dll version {2}.{3}", officeVersion.publicVersion, bit, officeAppFileInfo.FileVersion, extraMessage);
				builder.Append(Environment.NewLine);
				return true;
			}

			return false;
		}

		private string GetOfficeMSOPath(int officeVersion, RegSAM regSAM)
		{
			// Reads the per-version Common\FilesPaths key. Its "mso.dll" value is taken as the
			// full file path, not as a folder.
			string keyName = string.Format(@"SOFTWARE\Microsoft\Office\{0}.0\Common\FilesPaths", officeVersion);

			IntPtr resultPtr;

			int res = RegUtils.RegOpenKeyEx(RegistryHive.LocalMachine, keyName, RegOption.None, regSAM | RegSAM.KEY_QUERY_VALUE | RegSAM.KEY_READ, out resultPtr);

			if (res != 0 || resultPtr == IntPtr.Zero)
			{
				return null;
			}

			using (RegistryKey regKey = RegUtils.PointerToRegistryKey(resultPtr, false, true))
			{
				return (string)regKey.GetValue("mso.dll");
			}
		}
		


	}
}
