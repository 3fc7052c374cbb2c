/*
 * Declares the WCF contract clients use to reach a shared host for sign-in, balloons, connection
 * checks, usage events, license acquisition and PDF license handling. It also holds a
 * DownloadStatus enum and a start/close interface for a notifications server.
 * CreatePDFBoundLicense hands back a uint in phUserLicense, the kind of value
 * DecryptBasePDFDocument, GetDocUrl and GetOriginalLicenseXML take as hUserLicense. The two
 * license calls declare COMFault as a typed fault, so a failure there can reach the client as
 * FaultException<COMFault> with a message, error code and LicenseCode.
 */
using WELSAVO.Interfaces;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace DalmeDex.Engine.ManagedInterfaces
{
    /// <summary>
    /// Four distinct values, Downloaded 0 to Link 3; Success and ViewOnline are other names for
    /// Downloaded and Link, so a switch may list only one name of each pair.
    /// </summary>
    public enum DownloadStatus
    {
        Downloaded,
        Failed,
        InProgress,
        Link,
        Success = Downloaded,
        ViewOnline = Link
    }

    [ServiceContract]
    public interface ICommonWCFServer
    {
        [OperationContract]
        void StartLogIn(string email, string server);

        [OperationContract]
        void DisplayBalloon(string message, int duration);

        [OperationContract]
        void DisplayPDFBalloon(string filePath, string issuedTo, int duration);

        [OperationContract]
        bool IsOnlineWithOAuthServer(string server);

        [OperationContract]
        uint CountOpenSessions(string server);

        [OperationContract]
        bool IsServerConnected(string server);

        [OperationContract]
        void ForceMemoryCleanup();

        [OperationContract]
        void NotifyWirmEvent(string license, string email, string server, LogActionEventType actionType);
        
        [OperationContract]
        void OpenTrial(string license, string email, string server, uint token);

        /// <summary>
        /// Takes the same kind of uint token that OpenTrial receives, so a caller keeps that value
        /// between the two calls.
        /// </summary>
        [OperationContract]
        void OpenFinished(uint token);

        [OperationContract]
        void Save(string license, string email, string server);

        [OperationContract]
        void Print(string license, string email, string server);

        /// <summary>
        /// pauthEnv is the sequential AuthEnvEx struct passed by value. peCodeInt, psMessage,
        /// psNewUL, mostUpdatedVersion and psMostUpdatedURL all come back in the one reply.
        /// </summary>
        [OperationContract, FaultContract(typeof(COMFault))]
        void AcquireLicenseEx(
            String sEmail,
            String sServer,
            String sIL,
            AuthEnvEx pauthEnv,
            out LicenseCode peCodeInt,
            out string psMessage,
            out string psNewUL,
            out String mostUpdatedVersion,
            out String psMostUpdatedURL,
            bool throwFaultExceptions);

        /// <summary>
        /// Besides the uint in phUserLicense, it returns a permissions Int32, flags for watermark,
        /// orientation and copy-paste, and three watermark bands as strings. Top and bottom each
        /// carry position, org, font size, color, opacity, vertical offset and four lines; the
        /// middle carries the same six settings and two lines. Callers parse sizes and colors from
        /// text.
        /// </summary>
        [OperationContract, FaultContract(typeof(COMFault))]
        void CreatePDFBoundLicense(
            String docServer,
            String sUserLicense,
            out uint phUserLicense,
            out Int32 permissionsPElement,
            out bool watermarkRequired,
            out bool horizontalWatermark,
            out string topWM_Position,
            out string topWM_Org,
            out string topWM_FontSize,
            out string topWM_Color,
            out string topWM_Opacity,
            out string topWM_VerticalOffset,
            out string topWM_Line1,
            out string topWM_Line2,
            out string topWM_Line3,
            out string topWM_Line4,
            out string btmWM_Position,
            out string btmWM_Org,
            out string btmWM_FontSize,
            out string btmWM_Color,
            out string btmWM_Opacity,
            out string btmWM_VerticalOffset,
            out string btmWM_Line1,
            out string btmWM_Line2,
            out string btmWM_Line3,
            out string btmWM_Line4,
            out string midWM_Position,
            out string midWM_Org,
            out string midWM_FontSize,
            out string midWM_Color,
            out string midWM_Opacity,
            out string midWM_VerticalOffset,
            out string midWM_Line1,
            out string midWM_Line2,
            out string issuedTo,
            out bool copyPaste,
            bool throwFaultExceptions);

        /// <summary>
        /// Decryption is driven chunk by chunk: each call sends one encrypted piece and gets a byte
        /// array back, and isLastChunk marks the final piece.
        /// </summary>
        [OperationContract]
        byte[] DecryptBasePDFDocument(uint hUserLicense,
                                      [System.Runtime.InteropServices.In]
                                      byte[] encryptedBytesChunk,
                                      bool isLastChunk);

        [OperationContract]
        string GetDocUrl(uint hUserLicense);

        [OperationContract]
        string GetOriginalLicenseXML(uint hUserLicense);

        [OperationContract]
        bool HasLicense(String email, String licenseXml);

        [OperationContract]
        bool IsBlockedPrintDriver(string driver);

        [OperationContract]
        void UpdateAddressesListAndWaitToFinish(String server);

        [OperationContract]
        String GetRegisteredUserName(String email, String server);

        [OperationContract]
        uint GetVerifiedAddressCount();

        /// <summary>
        /// Pairs with GetVerifiedAddressCount, so callers walk the entries by index and receive
        /// email and server as out values.
        /// </summary>
        [OperationContract]
        void GetVerifiedAddress(uint idx, out string email, out string server);

        [OperationContract]
        List<String> GetVerifiedUsers(String server);

        /// <summary>
        /// workspaceId and documentPath default to null only for C# callers compiled against this
        /// interface; the default is filled in at the call site, not by the service.
        /// </summary>
        [OperationContract]
        void NotifyEvent(
            OfficeApplicationType app,
            Int32 version,
            LogActionEventType actionType,
            string host,
            string docGuid,
            string workspaceId = null,
            string documentPath = null);

        [OperationContract]
        List<String> HasAdditionalData(String docID);

        [OperationContract]
        Object GetAdditionalData(String docID, String p);
    }

    /// <summary>
    /// Carries no ServiceContract; it only exposes StartServer and CloseServer for whatever hosts
    /// the notifications server.
    /// </summary>
    public interface INotificationsWCFServer
    {
        void StartServer();
        void CloseServer();
    }
}
