/*
 * Forwards COM notifications about opening, saving and printing under a license straight to the
 * CommonWCFServer singleton, adding no logic of its own. OpenTrial and OpenFinished each pass
 * their token through unchanged.
 */
using System;
using System.Runtime.InteropServices;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using CommonDal;
using SQLiteDal;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using GarriRex;

namespace TelbeTro
{
	[ComVisible( true )]
	[ClassInterface( ClassInterfaceType.None )]
	[Guid( "9A0F9F0C-584C-4627-A3C3-998ACC2966CC" )]
	public class ServerNotifications : IServerNotifications
	{
		public void OpenTrial( string license, string email, string server, uint token )
		{
			CommonWCFServer.Instance.OpenTrial( license, email, server, token );
		}
		
		public void OpenFinished( uint token )
		{
			CommonWCFServer.Instance.OpenFinished( token );
		}
		
		public void Save( string license, string email, string server )
		{
			CommonWCFServer.Instance.Save( license, email, server );
		}
		
		public void Print( string license, string email, string server )
		{
			CommonWCFServer.Instance.Print( license, email, server );
		}
	}
}
