 /*
  * Writes a recursive directory listing of the folder named by the SyncFolderName resource under
  * the user profile, through DirCollector, and returns the output file path.
  */
 using System;
using System.IO;
using MelvaLia.Properties;

namespace MelvaLia.Model
{
	internal class SyncDirCollector :IInfoCollector<string>
	{
		string outputFilePath { get; set; }

		public SyncDirCollector(string outputFilePath)
		{
			this.outputFilePath = outputFilePath;
		}

		public string CollectInfo()
		{
			DirCollector dirCollector = new DirCollector
				(
					Path.Combine(Environment.ExpandEnvironmentVariables(@"%userprofile%\"), Properties.Resources.SyncFolderName),
					outputFilePath
				);

			return dirCollector.CollectInfo();
		}




	}
}
