/*
 * Base for the per-application handlers: it holds the host's application type and major version,
 * and defines Subscribe and Unsubscribe for attaching to and detaching from host events. The
 * constructor ignores its arguments.
 */
using System;
using System.Globalization;
using Engine = DalmeDex.Engine.ManagedInterfaces;
using System.ComponentModel;

namespace OfficePlugin
{
    public abstract class AbstractAppEventHandler
	{
        public Engine.OfficeApplicationType AppType { get; protected set; }

        public int AppVersion { get; protected set; }

		public AbstractAppEventHandler(object applicationHost, IContainer container)
		{
		}

		public abstract void Subscribe();

		public abstract void Unsubscribe();

		/// <summary>
		/// Parses with the invariant culture and floors the result, so "14.0" gives 14 and "16.5"
		/// gives 16. On a parse failure it returns false and leaves AppVersion unchanged, which is
		/// 0 if it was never set.
		/// </summary>
		protected bool TryParseAppVersion(string versionStr)
		{
			try
			{
				AppVersion = Convert.ToInt32(Math.Floor(Convert.ToDouble(versionStr, CultureInfo.InvariantCulture)));
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}
    }
}
