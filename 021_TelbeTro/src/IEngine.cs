/*
 * COM-visible root object that exposes the documents, client, notification, configuration and
 * rights-management interfaces. It also provides per-email and per-server status queries and
 * starts a login.
 */
using System;
using System.Runtime.InteropServices;

namespace TelbeTro
{
    [Guid("7567E827-1F70-4F2D-945B-00538F874BA9"), ComVisible(true)]
    public interface IEngine
    {
        IDocuments Documents { get; }
        IClient ClientInformation { get; }
        IServerNotifications Notifications { get; }
        IConfiguration Configuration { get; }
        IRightsManagement RightsManagement { get; }
        Guid InstanceID { get; }

        void StartLogIn(string email, string server);

        short IsOutlookSendEnabled(string email);

        bool IsOnlineWithOAuthServer(string server);

        uint CountOpenSessions(string server);

        void DisplayBalloon(string message, int duration);

        bool IsServerConnected(string server);
		
        /// <summary>
        /// Like IsOutlookSendEnabled and BackupMailAfterSending, this returns short rather than
        /// bool.
        /// </summary>
        short SendProtectedEnabled(string email);      
      
        short BackupMailAfterSending(string email);
    }
}
