/*
 * Reports in one sentence whether the user has administrator privileges and whether this process
 * can open the HKLM SOFTWARE key for writing.
 */
using System.Security.Principal;
using LeanManagedUtils;
using Microsoft.Win32;
using System.Security;

namespace MelvaLia.Model
{
	public class UserInfoCollector : IInfoCollector<string>
	{
		
		private bool IsUserAdmin()
		{
			try
			{
				// Opening the key for writing succeeds only with write access. The handle is
				// closed right away, because it is only a probe.
				using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE", true))
				{
					return true;
				}
			}
			catch (SecurityException)
			{
				// Only a SecurityException means "no". Any other exception propagates to the
				// caller.
				return false;
			}


		}

		#region IInfoCollector Members

		public string CollectInfo()
		{
			string androidPriviligesString = string.Format("The user {0} administrator priviliges. Current process {1} write to registry HKLM.",
				UACUtils.IsAdministrator() ? "has" : "does not have", IsUserAdmin() ? "can" : "can not"
				);
			
			return androidPriviligesString;
		}

		#endregion
	}
}
