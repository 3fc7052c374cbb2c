/*
 * Reads and writes named integer and string system parameters for COM callers, stored in the
 * session database. Each call opens its own DAL on Sessions.Instance.DatabasePath and disposes it,
 * so no connection or cached value is shared between calls.
 */
using System;
using System.Runtime.InteropServices;
using CommonDal;
using SQLiteDal;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using GarriRex;

namespace TelbeTro
{
	/// <summary>
	/// Nothing is held in memory, so a value set through one instance is read back by any other
	/// instance or later call.
	/// </summary>
	[ComVisible( true )]
	[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.None )]
	[System.Runtime.InteropServices.Guid( "EE7959EC-2208-4740-8EBD-F174D97F1366" )]
	public class ClientConfiguration : IConfiguration
	{

		public int GetIntSetting( string name )
		{
			using (DAL dal = new DAL( Sessions.Instance.DatabasePath ))
				return (int)dal.Settings.GetIntSysParam( name );
		}

		public void SetIntSetting( string name, int val )
		{
			using (DAL dal = new DAL( Sessions.Instance.DatabasePath ))
			{
				dal.Settings.SetSysParam( name, val );
			}
		}

		public string GetStringSetting( string name )
		{
			using (DAL dal = new DAL( Sessions.Instance.DatabasePath ))
				return dal.Settings.GetStringSysParam( name );
		}

		public void SetStringSetting( string name, string val )
		{
			using (DAL dal = new DAL( Sessions.Instance.DatabasePath ))
			{
				dal.Settings.SetSysParam( name, val );
			}
		}
	}
}
