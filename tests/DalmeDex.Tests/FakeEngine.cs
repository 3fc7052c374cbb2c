using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using DalmeDex.Engine.ManagedInterfaces;

namespace DalmeDex.Tests
{
    // The engine's end of the pipe contract for these tests (021's CommonWCFServer is not written
    // yet): it records each call, grants licences to the users in Rights only, and "decrypts" by
    // XOR with 0x5A. FailNext makes the next calls throw, as a dropped channel would.
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class FakeEngine : ICommonWCFServer
    {
        public const int NoRightsHR = unchecked((int)0x8004CF42);
        public readonly List<string> Calls = new List<string>();
        public readonly HashSet<string> Rights = new HashSet<string>();
        public int FailNext;
        private readonly MemoryStream m_plain = new MemoryStream();

        private void Record(string call)
        {
            lock (Calls)
            {
                Calls.Add(call);
                if (FailNext > 0)
                {
                    FailNext--;
                    throw new CommunicationException("channel dropped");
                }
            }
        }

        private static FaultException<COMFault> NoRights(string email)
        {
            return new FaultException<COMFault>(new COMFault { Message = "No permissions for " + email, ErrorCode = NoRightsHR, PeCode = LicenseCode.eAcqNoPermissions });
        }

        public void AcquireLicenseEx(string sEmail, string sServer, string sIL, AuthEnvEx pauthEnv, out LicenseCode peCodeInt, out string psMessage, out string psNewUL, out string mostUpdatedVersion, out string psMostUpdatedURL, bool throwFaultExceptions)
        {
            Record("AcquireLicenseEx " + sEmail + " " + sIL + " " + pauthEnv.appType);
            if (!Rights.Contains(sEmail))
                throw NoRights(sEmail);
            peCodeInt = LicenseCode.eAcqLicense;
            psMessage = "";
            psNewUL = "UL:" + sEmail;
            mostUpdatedVersion = psMostUpdatedURL = null;
        }

        public void CreatePDFBoundLicense(string docServer, string sUserLicense, out uint phUserLicense, out int permissionsPElement, out bool watermarkRequired, out bool horizontalWatermark,
            out string topWM_Position, out string topWM_Org, out string topWM_FontSize, out string topWM_Color, out string topWM_Opacity, out string topWM_VerticalOffset,
            out string topWM_Line1, out string topWM_Line2, out string topWM_Line3, out string topWM_Line4,
            out string btmWM_Position, out string btmWM_Org, out string btmWM_FontSize, out string btmWM_Color, out string btmWM_Opacity, out string btmWM_VerticalOffset,
            out string btmWM_Line1, out string btmWM_Line2, out string btmWM_Line3, out string btmWM_Line4,
            out string midWM_Position, out string midWM_Org, out string midWM_FontSize, out string midWM_Color, out string midWM_Opacity, out string midWM_VerticalOffset,
            out string midWM_Line1, out string midWM_Line2, out string issuedTo, out bool copyPaste, bool throwFaultExceptions)
        {
            Record("CreatePDFBoundLicense " + sUserLicense);
            string email = sUserLicense.StartsWith("UL:") ? sUserLicense.Substring(3) : "";
            if (!Rights.Contains(email))
                throw NoRights(email);
            phUserLicense = 7;
            permissionsPElement = 4 | 16; // print and copy
            watermarkRequired = true;
            horizontalWatermark = false;
            topWM_Position = "TOP";
            topWM_Line1 = "Issued to {UserEmail}";
            topWM_Org = topWM_FontSize = topWM_Color = topWM_Opacity = topWM_VerticalOffset = topWM_Line2 = topWM_Line3 = topWM_Line4 = "";
            btmWM_Position = btmWM_Org = btmWM_FontSize = btmWM_Color = btmWM_Opacity = btmWM_VerticalOffset = btmWM_Line1 = btmWM_Line2 = btmWM_Line3 = btmWM_Line4 = "";
            midWM_Position = midWM_Org = midWM_FontSize = midWM_Color = midWM_Opacity = midWM_VerticalOffset = midWM_Line1 = midWM_Line2 = "";
            issuedTo = email;
            copyPaste = true;
        }

        public byte[] DecryptBasePDFDocument(uint hUserLicense, byte[] encryptedBytesChunk, bool isLastChunk)
        {
            Record("DecryptBasePDFDocument " + hUserLicense + " " + encryptedBytesChunk.Length + " " + isLastChunk);
            foreach (byte b in encryptedBytesChunk)
                m_plain.WriteByte((byte)(b ^ 0x5A));
            return isLastChunk ? m_plain.ToArray() : new byte[0];
        }

        public void OpenTrial(string license, string email, string server, uint token) { Record("OpenTrial " + license + " " + email + " " + server + " " + token); }
        public void OpenFinished(uint token) { Record("OpenFinished " + token); }
        public void Save(string license, string email, string server) { Record("Save " + license + " " + email + " " + server); }
        public void Print(string license, string email, string server) { Record("Print " + license + " " + email + " " + server); }

        public void StartLogIn(string email, string server) { throw new NotImplementedException(); }
        public void DisplayBalloon(string message, int duration) { throw new NotImplementedException(); }
        public void DisplayPDFBalloon(string filePath, string issuedTo, int duration) { throw new NotImplementedException(); }
        public bool IsOnlineWithOAuthServer(string server) { throw new NotImplementedException(); }
        public uint CountOpenSessions(string server) { throw new NotImplementedException(); }
        public bool IsServerConnected(string server) { throw new NotImplementedException(); }
        public void ForceMemoryCleanup() { throw new NotImplementedException(); }
        public void NotifyWirmEvent(string license, string email, string server, LogActionEventType actionType) { throw new NotImplementedException(); }
        public string GetDocUrl(uint hUserLicense) { throw new NotImplementedException(); }
        public string GetOriginalLicenseXML(uint hUserLicense) { throw new NotImplementedException(); }
        public bool HasLicense(string email, string licenseXml) { throw new NotImplementedException(); }
        public bool IsBlockedPrintDriver(string driver) { throw new NotImplementedException(); }
        public void UpdateAddressesListAndWaitToFinish(string server) { throw new NotImplementedException(); }
        public string GetRegisteredUserName(string email, string server) { throw new NotImplementedException(); }
        public uint GetVerifiedAddressCount() { throw new NotImplementedException(); }
        public void GetVerifiedAddress(uint idx, out string email, out string server) { throw new NotImplementedException(); }
        public List<string> GetVerifiedUsers(string server) { throw new NotImplementedException(); }
        public void NotifyEvent(OfficeApplicationType app, int version, LogActionEventType actionType, string host, string docGuid, string workspaceId = null, string documentPath = null) { throw new NotImplementedException(); }
        public List<string> HasAdditionalData(string docID) { throw new NotImplementedException(); }
        public object GetAdditionalData(string docID, string p) { throw new NotImplementedException(); }
    }
}
