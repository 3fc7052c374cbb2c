 /*
  * Lists the running processes with their integrity level, bitness, description, command line and
  * loaded modules. A 64-bit process first reads its own process data. It then starts a helper
  * executable that writes a binary-serialized set of process entries to a temporary file, and
  * deserializes that set. The helper's entries only add to processes already found locally: their
  * modules are merged in, and an empty description or command line is filled in. BuildString then
  * formats the merged dictionary into text.
  */
 using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LeanManagedUtils;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters.Binary;

namespace MelvaLia.Model
{
	internal class RunningProcessesCollector : IInfoCollector<string>
	{
		#region IInfoCollector Members

		public string CollectInfo()
		{
			
			HashSet<ProcessEntry> processEntryCollection = ProcessUtils.CollectProcessInfo();

			Dictionary<int, ProcessEntry> mergedProcessEntryCollection = new Dictionary<int, ProcessEntry>();

			foreach (ProcessEntry pe in processEntryCollection)
			{
				// Entries are keyed by process Id, so that entries from the helper can be matched
				// to local ones.
				mergedProcessEntryCollection.Add(pe.Id, pe);
			}

			StringBuilder builder = new StringBuilder();

			// The helper runs only when this process is 64-bit (IntPtr.Size == 8). A 32-bit
			// process reports just its local data.
			if (IntPtr.Size == 8)
			{
				object obj = null;

				try
				{
					string outputFilePath = Path.GetTempFileName();

					Process process = new Process();
					ProcessStartInfo processStartInfo = new ProcessStartInfo();
					processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					processStartInfo.FileName = string.Format("MelvaLiaHelper.exe");
					// The temporary file path is passed in quotes as the helper's only argument.
					// The helper is expected to write its results there.
					processStartInfo.Arguments = string.Concat("\"", outputFilePath, "\"");
					
					process.StartInfo = processStartInfo;

					WriteLine("Starting MelvaLiaHelper");
					process.Start();
					WriteLine("Started MelvaLiaHelper");
					// Waits with no timeout, so collection blocks until the helper exits.
					process.WaitForExit();
					WriteLine("Waiting for MelvaLiaHelper to finish");

					// A nonzero exit code or a missing output file is only logged. obj stays null,
					// so the local data is used unmerged.
					if (process.ExitCode != 0)
					{
						WriteLine(string.Format("MelvaLiaHelper failed with exit code = {0}.", process.ExitCode));
					}
					else if (!File.Exists(outputFilePath))
					{
						WriteLine(string.Format("MelvaLiaHelper output file '{0}' does not exist.", outputFilePath));
					}
					else
					{
						using (FileStream fileStream = File.OpenRead(outputFilePath))
						{
							BinaryFormatter bf = new BinaryFormatter();
							obj = bf.Deserialize(fileStream);
						}

						// The temporary file is deleted only on the success path.
						File.Delete(outputFilePath);
					}
				}
				catch (Exception ex)
				{
					WriteLine(ex.Message);
					// This text goes into the report before the process list that BuildString
					// appends to the same builder.
					builder.Append("Error collecting info from the x86 helper util.");
				}

				// The as-cast yields null for any other deserialized type, which skips the merge.
				HashSet<ProcessEntry> remoteProcessEntryCollection = obj as HashSet<ProcessEntry>;

				if (remoteProcessEntryCollection != null)
				{
					foreach (ProcessEntry processEntry in remoteProcessEntryCollection)
					{
						// Processes that only the helper reports are ignored. Only Ids already
						// present locally get merged.
						if (mergedProcessEntryCollection.ContainsKey(processEntry.Id))
						{
							if (mergedProcessEntryCollection[processEntry.Id].Modules != null && processEntry.Modules != null)
							{
								// UnionWith adds the helper's modules that are missing from the
								// local set. Modules already present are not duplicated.
								mergedProcessEntryCollection[processEntry.Id].Modules.UnionWith(processEntry.Modules);
							}

							// Local values take priority. The helper's description is used only
							// when the local one is null or empty, and the command line works the
							// same way.
							if (string.IsNullOrEmpty(mergedProcessEntryCollection[processEntry.Id].Description) && !string.IsNullOrEmpty(processEntry.Description))
							{
								mergedProcessEntryCollection[processEntry.Id].Description = processEntry.Description;
							}

							if (string.IsNullOrEmpty(mergedProcessEntryCollection[processEntry.Id].CommandLine) && !string.IsNullOrEmpty(processEntry.CommandLine))
							{
								mergedProcessEntryCollection[processEntry.Id].CommandLine = processEntry.CommandLine;
							}
						}
					}
				}
			}

			
			return BuildString(builder, mergedProcessEntryCollection);
		}



		private string BuildString(StringBuilder builder, Dictionary<int, ProcessEntry> mergedProcessEntryCollection)
		{

			foreach (ProcessEntry processEntry in mergedProcessEntryCollection.Values)
			{
				string integrityLevel = GetIntegrityLevelStr(processEntry);

				string bit = processEntry.ImageType == ProcessImageType.Bit64 ? "bit-64" : "bit-32";
				
				string descStr = string.Empty;
				
				if (!string.IsNullOrEmpty(processEntry.Description))
				{
					string shorterDescription = processEntry.Description.Trim();
					int maxLen = 50;
					int normalLen = Math.Min(shorterDescription.Length, maxLen);
					// The description is trimmed and cut to 50 characters. A 72-character
					// description keeps its first 50. The format width equals the text length, so
					// no padding is added.
					descStr = string.Format(" Desc.=[{0,-" + normalLen + "}]", shorterDescription.Length > maxLen ? shorterDescription.Substring(0, maxLen) : shorterDescription);
				}

				string cmdLineStr = string.IsNullOrEmpty(processEntry.CommandLine) ? string.Empty
					: string.Format(" CmdLine.={0}", processEntry.CommandLine);
				
				string processItemStr = string.Format("{0} [Id={1} ({2}; {3})]{4}{5}", processEntry.Name, processEntry.Id, integrityLevel, bit, descStr, cmdLineStr);

				builder.Append(processItemStr);
				builder.Append(Environment.NewLine);
				// The underline has as many dashes as the header line, up to 50.
				builder.Append(
					new StringBuilder().Append('-', Math.Min(50, processItemStr.Length)).ToString()
					);
				builder.Append(Environment.NewLine);

				if (processEntry.GetModulesException != null)
				{
					Win32Exception win32Ex = processEntry.GetModulesException as Win32Exception;

					if (win32Ex != null)
					{
						// Native error code 5 is access denied. It is reported with a short
						// message instead of the full exception text.
						if (win32Ex.NativeErrorCode == 5)
						{
							builder.Append("Access denied (probably administrator process)");
						}
						else
						{
							builder.AppendFormat("Win32Exception {0} getting process modules", win32Ex);
						}

						builder.Append(Environment.NewLine);
					}
					else
					{
						builder.AppendFormat("Exception {0} getting process modules", processEntry.GetModulesException);
						builder.Append(Environment.NewLine);
					}
				}
				else
				{
					// Modules is enumerated whenever no exception was recorded, so it must be
					// non-null in that case.
					foreach (ProcessModuleEntry processModuleEntry in processEntry.Modules)
					{
						// Names longer than 30 characters are cut, and shorter ones are padded to
						// 30, so the file-name column lines up.
						string modName = processModuleEntry.ModuleName.Length > 30 ? processModuleEntry.ModuleName.Substring(0, 30) : processModuleEntry.ModuleName;

						builder.AppendFormat("{0,-30} | {1}", modName, processModuleEntry.FileName);
						builder.Append(Environment.NewLine);
					}
				}

				

				builder.Append(Environment.NewLine);
			}

			return builder.ToString();
		}

		private static string GetIntegrityLevelStr(ProcessEntry processEntry)
		{
			string str;

			// Any level not listed, including an unset one, is shown as "Unknown".
			switch (processEntry.IntegrityLevel)
			{
				case ProcessIntegrityLevel.Untrusted:
					str = "Untrusted";
					break;
				case ProcessIntegrityLevel.Low:
					str = "Low";
					break;
				case ProcessIntegrityLevel.Medium:
					str = "Medium";
					break;
				case ProcessIntegrityLevel.High:
					str = "High";
					break;
				case ProcessIntegrityLevel.System:
					str = "System";
					break;
				default:
					str = "Unknown";
					break;
			}
			return str;
		}

		#endregion



		private void WriteLine(string s)
		{
			// The newline is added so that the debugger log gets one line per message. On the
			// console it leaves a blank line, because Console.WriteLine adds its own newline.
			s += Environment.NewLine;
			Console.WriteLine(s);
			Debugger.Log(0, "WD", s);
		}
	}
}
