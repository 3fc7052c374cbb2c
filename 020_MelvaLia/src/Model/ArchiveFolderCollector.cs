using System;
using System.IO;

namespace MelvaLia.Model
{
	/// <summary>
	/// Lists the sync folder's archive (the folder named after the sync folder plus "Archive"
	/// under the user profile).
	/// </summary>
	internal class ArchiveFolderCollector : IInfoCollector<string>
	{
		string outputFilePath { get; set; }

		public ArchiveFolderCollector(string outputFilePath)
		{
			this.outputFilePath = outputFilePath;
		}

		public string CollectInfo()
		{
			DirCollector dirCollector = new DirCollector
				(
					Path.Combine(Environment.ExpandEnvironmentVariables(@"%userprofile%\"), Properties.Resources.SyncFolderName + "Archive"),
					outputFilePath
				);

			return dirCollector.CollectInfo();
		}
	}
}
