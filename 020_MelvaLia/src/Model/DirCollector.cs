 /*
  * Writes a recursive directory listing of one folder to a file by running the system cmd.exe with
  * its dir command and redirecting the output. The shell produces the file, so the output path is
  * returned whether or not the listing finished.
  */
 using System;
using System.Diagnostics;
using System.IO;

namespace MelvaLia.Model
{
	internal class DirCollector :IInfoCollector<string>
	{
		string directoryPath { get; set; }
		string outputFilePath { get; set; }
		string additionalParams { get; set; }


		public DirCollector(string directoryPath, string outputFilePath)
		{
			this.directoryPath = directoryPath;
			this.outputFilePath = outputFilePath;
			additionalParams = string.Empty;
		}


		public DirCollector(string directoryPath, string outputFilePath, string moreParams)
		{
			this.directoryPath = directoryPath;
			this.outputFilePath = outputFilePath;
			// The leading space separates the extra switches from /s. For example, "/o-d" produces
			// "dir /s /o-d".
			additionalParams = " " + moreParams;
		}



		public string CollectInfo()
		{
			try
			{
				using (Process process = new Process())
				{
					process.StartInfo.FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "cmd.exe");
					// For folder C:\x, output out.txt and "/o-d" the command line becomes: /c dir
					// /s /o-d "C:\x" > "out.txt".
					process.StartInfo.Arguments = string.Format("/c dir /s{2} \"{0}\" > \"{1}\"", directoryPath, outputFilePath, additionalParams);
					process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					process.Start();

					// Waits at most 10 seconds. The returned path is the same whether or not the
					// listing completed.
					process.WaitForExit(10 * 1000);
				}

				

				
			}
			catch (Exception ex)
			{
				// On failure the output file contains the exception text instead of a listing, so
				// the caller still gets a readable file at the same path.
				File.WriteAllText(outputFilePath, string.Format("Exception thrown trying to dir {0} : {1}", directoryPath, ex));
			}

			return outputFilePath;
		}


	}

	
}
