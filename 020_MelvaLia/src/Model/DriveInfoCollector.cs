using System;
using System.IO;
using System.Text;

namespace MelvaLia.Model
{
	/// <summary>
	/// Name, type, file system, free and total space of every drive; a drive that cannot be read
	/// is reported with the error.
	/// </summary>
	public class DriveInfoCollector : IInfoCollector<string>
	{
		public string CollectInfo()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("System drives:");
			builder.Append(Environment.NewLine);

			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				try
				{
					if (drive.IsReady)
					{
						builder.AppendFormat("Drive {0} type {1} format {2} free {3:N0} bytes of {4:N0} bytes",
							drive.Name, drive.DriveType, drive.DriveFormat, drive.TotalFreeSpace, drive.TotalSize);
					}
					else
					{
						builder.AppendFormat("Drive {0} type {1} not ready", drive.Name, drive.DriveType);
					}
				}
				catch (Exception ex)
				{
					builder.AppendFormat("Drive {0} could not be read: {1}", drive.Name, ex.Message);
				}
				builder.Append(Environment.NewLine);
			}

			return builder.ToString();
		}
	}
}
