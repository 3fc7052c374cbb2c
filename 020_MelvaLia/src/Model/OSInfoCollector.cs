 /*
  * Turns Environment.OSVersion into a readable Windows name by matching the major, minor and build
  * numbers against fixed cases. Both that name and the raw version string go into a two-line
  * result.
  */
 using System;


namespace MelvaLia.Model
{
	public class OSInfoCollector : IInfoCollector<string>
	{

		#region IInfoCollector Members

		public string CollectInfo()
		{
			OperatingSystem os = Environment.OSVersion;
			Version vs = os.Version;

			string osVersionString;

			// The checks run in order, and the first match wins. A major version of 10 matches on
			// the major number alone, whatever the minor and build are.
			if (vs.Major == 10)
			{
				osVersionString = "Windows 10";
			}
			else if (vs.Major == 6 && vs.Minor == 2)
			{
				osVersionString = "Windows 8.0";
			}
			else if (vs.Major == 6 && vs.Minor == 3)
			{
				osVersionString = "Windows 8.1";
			}
			else if (vs.Major == 6 && vs.Minor == 1)
			{
				// Under 6.1 the build number decides the label. For example, 6.1.7601 gives
				// "Windows 7 SP1", and any build other than 7600 or 7601 gives "Windows 6.1
				// Unknown".
				if (vs.Build == 7601)
				{
					osVersionString = "Windows 7 SP1";
				}
				else if (vs.Build == 7600)
				{
					osVersionString = "Windows 7 or Windows Server 2008 R2";
				}
				else
				{
					osVersionString = "Windows 6.1 Unknown";
				}
			}
			else if (vs.Major == 6 && vs.Minor == 0)
			{
				if (vs.Build == 6001)
				{
					osVersionString = "Windows Vista";
				}
				else if (vs.Build == 6002)
				{
					osVersionString = "Windows Server 2008";
				}
				else
				{
					osVersionString = "Windows 6.0 Unknown";
				}
			}
			else if (vs.Major == 5 && vs.Minor == 2 && vs.Build == 3790)
			{
				osVersionString = "Windows Server 2003 or Windows XP Professional 64bit";
			}
			else if (vs.Major == 5 && vs.Minor == 1 && vs.Build == 2600)
			{
				osVersionString = "Windows XP";
			}
			else if (vs.Major == 5 && vs.Minor == 0)
			{
				osVersionString = "Windows 2000";
			}
			else if (vs.Major == 4)
			{
				osVersionString = "Windows NT 4.0";
			}
			else
			{
				osVersionString = "Windows Unknown";
			}

			// The raw line keeps the full OperatingSystem text, so the unformatted version is
			// still there when the analyzed name is "Unknown".
			return string.Format("Analyzed Windows Version: {0}\r\nRaw Windows Version: {1}", osVersionString, os);
		}

		#endregion
	}
}
