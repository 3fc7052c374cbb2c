using System;
using System.IO.Compression;
using System.Runtime.InteropServices;

using WELSAVO.Interfaces;

using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;

using SQLiteDal;
using System.Data;
using LeanManagedUtils;


namespace TelbeTro
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D5CD0661-9F5E-43AE-B8AF-52AD0D7C07E6")]
    public class SollaNo : IEngine
    {
        /// <summary>
        /// Static, so every engine instance in the process reports the same ID.
        /// </summary>
        static Guid _InstanceID = Guid.NewGuid();

        #region IEngine interface

        public IDocuments Documents
        {
            // Each property access builds a new wrapper object; callers should not expect to get
            // the same instance back.
            get { return new Documents(); }
        }

        public IClient ClientInformation
        {
            get { return new ClientInformation(); }
        }

        public IServerNotifications Notifications
        {
            get { return new ServerNotifications(); }
        }

        public IConfiguration Configuration
        {
            get { return new ClientConfiguration(); }
        }

        public IRightsManagement RightsManagement
        {
            get { return new RightsManagement(); }
        }

		/// <summary>
		///     Starts the log in.
		/// </summary>
		/// <param name="email">The email.</param>
		/// <param name="server">The server.</param>
		public void StartLogIn(string email, string server)
        {
            CommonWCFServer.Instance.StartLogIn(email, server);
        }

		/// <summary>
		///     Displays the balloon.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="duration">The duration.</param>
		public void DisplayBalloon(string message, int duration)
        {
            CommonWCFServer.Instance.DisplayBalloon(message, duration);
        }

		/// <summary>
		///     Determines whether this instance is online with o authentifile server the specified server.
		/// </summary>
		/// <param name="server">The server.</param>
		/// <returns>
		///     <c>true</c> if [is online with o authentifile server] [the specified server]; otherwise, <c>false</c>.
		/// </returns>
		public bool IsOnlineWithOAuthServer(string server)
        {
            return CommonWCFServer.Instance.IsOnlineWithOAuthServer(server);
        }

		/// <summary>
		///     Counts the open sessions for a server.
		/// </summary>
		/// <param name="server">The server.</param>
		/// <returns></returns>
		public uint CountOpenSessions(string server)
        {
            return CommonWCFServer.Instance.CountOpenSessions(server);
        }

		/// <summary>
		///     Determines whether [is server connected] [the specified server].
		/// </summary>
		/// <param name="server">The server.</param>
		/// <returns>
		///     <c>true</c> if [is server connected] [the specified server]; otherwise, <c>false</c>.
		/// </returns>
		public bool IsServerConnected(string server)
        {
            return CommonWCFServer.Instance.IsServerConnected(server);
        }

		/// <summary>
		///     Determines whether [is outlook send enabled] [the specified email].
		///     returns 0 - off, 1 - on
		///     or no enability to send at all 
		/// </summary>
		/// <param name="email">The email.</param>
		/// <returns></returns>
		public short IsOutlookSendEnabled(string email)
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                DataRow dr = dal.Registrations.GetRegisteredUserInfo(email, Sessions.Instance.EmailServer);
                // The column is stored as text and parsed; a missing or non-numeric value throws
                // here.
                return (Int16)int.Parse(dr.Field<string>("is_outlook_send_allowed"));
            }
        }

		/// <summary>
		///     Sends the protected enabled.
		///     returns 0 - off, 1 - on
		///     or no enability to send at all 
		/// </summary>
		/// <param name="email">The email.</param>
		/// <returns></returns>
		public short SendProtectedEnabled(string email)
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                DataRow dr = dal.Registrations.GetRegisteredUserInfo(email, Sessions.Instance.EmailServer);
                // The column is read as a long, unlike is_outlook_send_allowed above; any failure
                // propagates to the caller.
                return (Int16)dr.Field<long>("SEND_PROTECTED_ENABLED");
            }
        }

		/// <summary>
		///     Backups the mail after sending.
		/// </summary>
		/// <param name="email">The email.</param>
		/// <returns></returns>
		public short BackupMailAfterSending(string email)
        {
            // Unlike the two methods above, failures are logged rather than thrown.
            try
            {
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    DataRow dr = dal.Registrations.GetRegisteredUserInfo(email, Sessions.Instance.EmailServer);
                    return (Int16)dr.Field<long>("WD_SENT_ITEMS_ENABLED");
                }
            }
            catch(Exception ex)
            {
                Logger.Log.ErrorException("Failed to get user from DB: " + email, ex);
            }

            // Returns 1 when the lookup fails.
            return 1;
        }

        public Guid InstanceID
        {
            get { return _InstanceID; }
        }

        #endregion
    }
}
