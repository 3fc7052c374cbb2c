using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceModel;
using CommonDal;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.Licenses;
using DalmeDex.UI.Logic;
using SQLiteDal;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;

namespace TelbeTro
{
    /// <summary>
    /// The engine's side of the pipe contract served to the PDF connector and the Office add-in
    /// (ServiceHost creates one per session), and the object behind the COM API (Instance). All
    /// shared state (open tokens, chunks being decrypted, licence handles in LicenseStore) is
    /// static, so every instance sees the same.
    /// </summary>
    public class CommonWCFServer : ICommonWCFServer
    {
        private static CommonWCFServer m_Instance;
        private static readonly object m_Lock = new object();

        /// <summary>
        /// OpenTrial's token to the licence it opened; OpenFinished reports that open and drops it.
        /// </summary>
        private static readonly Dictionary<uint, OpenTrialInfo> m_OpenTrials = new Dictionary<uint, OpenTrialInfo>();

        /// <summary>
        /// Encrypted chunks received so far for a licence handle, until the last one arrives.
        /// </summary>
        private static readonly Dictionary<uint, MemoryStream> m_EncryptedChunks = new Dictionary<uint, MemoryStream>();

        public CommonWCFServer()
        {
        }

        public static CommonWCFServer Instance
        {
            get
            {
                lock (m_Lock)
                {
                    if (m_Instance == null)
                    {
                        m_Instance = new CommonWCFServer();
                    }

                    return m_Instance;
                }
            }
        }

        #region Session and tray

        public void StartLogIn(string email, string server)
        {
            SignInHelper.StartLogIn(email, server);
        }

        public void DisplayBalloon(string message, int duration)
        {
            Sessions.Instance.SystemTrayIconForm.DisplayBalloon(message, duration);
        }

        public void DisplayPDFBalloon(string filePath, string issuedTo, int duration)
        {
            Sessions.Instance.SystemTrayIconForm.DisplayPDFBalloon(filePath, issuedTo, duration);
        }

        /// <summary>
        /// True when the server signs in with OAuth and is connected now; a failed lookup gives
        /// false.
        /// </summary>
        public bool IsOnlineWithOAuthServer(string server)
        {
            try
            {
                return Sessions.Instance.GetServerAuthMethods(server, true).IsOAuth() && Sessions.Instance.IsServerConnected(server);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to get the sign-in method of " + server, ex);
                return false;
            }
        }

        public uint CountOpenSessions(string server)
        {
            return Sessions.Instance.CountOpenSessions(server);
        }

        public bool IsServerConnected(string server)
        {
            return Sessions.Instance.IsServerConnected(server);
        }

        public void ForceMemoryCleanup()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        #endregion

        #region Usage events

        public void NotifyWirmEvent(string license, string email, string server, LogActionEventType actionType)
        {
            ReportAction(license, email, server, actionType.ToWELSAVOType());
        }

        public void OpenTrial(string license, string email, string server, uint token)
        {
            lock (m_OpenTrials)
            {
                m_OpenTrials[token] = new OpenTrialInfo { License = license, Email = email, Server = server };
            }
        }

        /// <summary>
        /// Reports the view of the document that OpenTrial opened under this token; an unknown
        /// token reports nothing.
        /// </summary>
        public void OpenFinished(uint token)
        {
            OpenTrialInfo info;
            lock (m_OpenTrials)
            {
                if (!m_OpenTrials.TryGetValue(token, out info))
                {
                    Logger.Log.Warn("OpenFinished without OpenTrial, token: " + token);
                    return;
                }

                m_OpenTrials.Remove(token);
            }

            ReportAction(info.License, info.Email, info.Server, LogActionType.VIEW);
        }

        public void Save(string license, string email, string server)
        {
            ReportAction(license, email, server, LogActionType.EDIT);
        }

        public void Print(string license, string email, string server)
        {
            ReportAction(license, email, server, LogActionType.PRINT);
        }

        /// <summary>
        /// The Office add-in names only the document and its server; the action goes out under the
        /// first open session's user on that server.
        /// </summary>
        public void NotifyEvent(OfficeApplicationType app, int version, LogActionEventType actionType, string host, string docGuid, string workspaceId = null, string documentPath = null)
        {
            try
            {
                EmailEntry entry = Sessions.Instance.GetArbitraryOpenSessionEmailEntry(host);
                ReportAction(entry == null ? string.Empty : entry.Address, host, docGuid, actionType.ToWELSAVOType(), workspaceId, documentPath);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException(string.Format("Failed to notify event {0} of {1} {2} for {3}", actionType, app, version, docGuid), ex);
            }
        }

        private static void ReportAction(string license, string email, string server, LogActionType type)
        {
            try
            {
                ReportAction(email, server, LicenseFactory.Instance.CreateUnboundLicense(license).DocumentID, type, null, null);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException(string.Format("Failed to report {0} for {1} on {2}", type, email, server), ex);
            }
        }

        /// <summary>
        /// An action the server did not take is kept in DocumentTrackingReports, which the
        /// engine's tracking task sends later.
        /// </summary>
        private static void ReportAction(string email, string server, string docId, LogActionType type, string workspaceId, string documentPath)
        {
            DateTime actionDate = DateTime.Now;
            if (Sessions.Instance.LogAction(email, server, docId, type, actionDate, documentPath, workspaceId))
            {
                return;
            }

            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                dal.DocumentTrackingReports.InsertReport(docId, email, server, (int)type, actionDate, workspaceId, documentPath);
            }
        }

        #endregion

        #region Licences

        /// <summary>
        /// Gets the user's licence for the document that sIL names: from the server when the user
        /// has a session there (kept for offline use once it binds), else the one kept before. The code
        /// comes from the licence's validation; a failure is a COMFault or, without
        /// throwFaultExceptions, the code and message.
        /// </summary>
        public void AcquireLicenseEx(string sEmail, string sServer, string sIL, DalmeDex.Engine.ManagedInterfaces.AuthEnvEx pauthEnv,
            out DalmeDex.Engine.ManagedInterfaces.LicenseCode peCodeInt, out string psMessage, out string psNewUL,
            out string mostUpdatedVersion, out string psMostUpdatedURL, bool throwFaultExceptions)
        {
            peCodeInt = DalmeDex.Engine.ManagedInterfaces.LicenseCode.eAcqUnknown;
            psMessage = string.Empty;
            psNewUL = string.Empty;
            mostUpdatedVersion = string.Empty;
            psMostUpdatedURL = string.Empty;

            try
            {
                UnboundUserLicense issuance = LicenseFactory.Instance.CreateUnboundLicense(sIL);
                if (issuance == null)
                {
                    throw new COMException("Unsupported licence", License.E_FAIL);
                }

                string userLicense = null;
                ApiSession session;
                Sessions.Instance.GetSession(sEmail, sServer, out session);
                if (session != null)
                {
                    userLicense = session.GetDocumentLicense(issuance.DocumentID);
                }
                else
                {
                    using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                    {
                        dal.Licenses.LicenseLoad(sEmail, issuance.DocumentID, null, out userLicense);
                    }
                }

                if (string.IsNullOrEmpty(userLicense))
                {
                    throw new COMException("No licence of " + sEmail + " for document " + issuance.DocumentID, License.E_NO_PERMISSIONS);
                }

                BoundUserLicense bound = CommonCreateBoundLicenseLogic(userLicense, session != null, pauthEnv, false);
                if (session != null)
                {
                    using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                    {
                        dal.Licenses.LicenseUpdate(sEmail, bound.DocumentID, bound.DocumentVersion, userLicense, bound.DocumentURL, sServer);
                    }
                }

                psNewUL = userLicense;
                mostUpdatedVersion = bound.DocumentVersion;
                psMostUpdatedURL = bound.DocumentURL;
                peCodeInt = DalmeDex.Engine.ManagedInterfaces.LicenseCode.eAcqLicense;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to acquire licence for " + sEmail, ex);

                COMFault fault = ToFault(ex);
                if (throwFaultExceptions)
                {
                    throw new FaultException<COMFault>(fault, fault.Message);
                }

                peCodeInt = fault.PeCode;
                psMessage = fault.Message;
            }
        }

        public void CreatePDFBoundLicense(string docServer, string sUserLicense, out uint phUserLicense, out int permissionsPElement,
            out bool watermarkRequired, out bool horizontalWatermark,
            out string topWM_Position, out string topWM_Org, out string topWM_FontSize, out string topWM_Color, out string topWM_Opacity,
            out string topWM_VerticalOffset, out string topWM_Line1, out string topWM_Line2, out string topWM_Line3, out string topWM_Line4,
            out string btmWM_Position, out string btmWM_Org, out string btmWM_FontSize, out string btmWM_Color, out string btmWM_Opacity,
            out string btmWM_VerticalOffset, out string btmWM_Line1, out string btmWM_Line2, out string btmWM_Line3, out string btmWM_Line4,
            out string midWM_Position, out string midWM_Org, out string midWM_FontSize, out string midWM_Color, out string midWM_Opacity,
            out string midWM_VerticalOffset, out string midWM_Line1, out string midWM_Line2, out string issuedTo, out bool copyPaste,
            bool throwFaultExceptions)
        {
            BoundUserLicense bound = CommonCreateBoundLicenseLogic(sUserLicense,
                Sessions.Instance.TestConnectionSettings(docServer) == ConnectionError.NoError,
                new DalmeDex.Engine.ManagedInterfaces.AuthEnvEx(), throwFaultExceptions);

            phUserLicense = LicenseStore.Instance.GetNewInternalHandle();
            LicenseStore.Instance.StoreLicense(phUserLicense, bound);

            PDFRightsBehavior pdfRights = new PDFRightsBehavior();
            permissionsPElement = pdfRights.GetAppRightsAsPElementInt(bound.UserRights);
            copyPaste = pdfRights.GetAppRights(bound.UserRights).Contains(PDFRightsBehavior.WIRM_PDF_EXTRACT_RIGHT);
            watermarkRequired = !bound.UserRights[(int)ConfRight.NOWATERMARK];
            horizontalWatermark = bound.UserRights[(int)ConfRight.HORIZONTAL_WATERMARK];
            issuedTo = bound.IssuedTo;

            topWM_Position = bound.TopWM_Position;
            topWM_Org = bound.TopWM_Org;
            topWM_FontSize = bound.TopWM_FontSize;
            topWM_Color = bound.TopWM_Color;
            topWM_Opacity = bound.TopWM_Opacity;
            topWM_VerticalOffset = bound.TopWM_VerticalOffset;
            topWM_Line1 = bound.TopWM_Line1;
            topWM_Line2 = bound.TopWM_Line2;
            topWM_Line3 = bound.TopWM_Line3;
            topWM_Line4 = bound.TopWM_Line4;
            btmWM_Position = bound.BtmWM_Position;
            btmWM_Org = bound.BtmWM_Org;
            btmWM_FontSize = bound.BtmWM_FontSize;
            btmWM_Color = bound.BtmWM_Color;
            btmWM_Opacity = bound.BtmWM_Opacity;
            btmWM_VerticalOffset = bound.BtmWM_VerticalOffset;
            btmWM_Line1 = bound.BtmWM_Line1;
            btmWM_Line2 = bound.BtmWM_Line2;
            btmWM_Line3 = bound.BtmWM_Line3;
            btmWM_Line4 = bound.BtmWM_Line4;
            midWM_Position = bound.MidWM_Position;
            midWM_Org = bound.MidWM_Org;
            midWM_FontSize = bound.MidWM_FontSize;
            midWM_Color = bound.MidWM_Color;
            midWM_Opacity = bound.MidWM_Opacity;
            midWM_VerticalOffset = bound.MidWM_VerticalOffset;
            midWM_Line1 = bound.MidWM_Line1;
            midWM_Line2 = bound.MidWM_Line2;
        }

        /// <summary>
        /// Binds the licence for this engine's user and validates it against the clock (the
        /// server's when reachable, after the online tampering check). A licence due for update is
        /// fetched again when the server is reachable and the user has a session there; offline it
        /// serves until its validity ends. Failures throw (a COMFault with throwFaultExceptions).
        /// </summary>
        public BoundUserLicense CommonCreateBoundLicenseLogic(string license, bool serverReachable, DalmeDex.Engine.ManagedInterfaces.AuthEnvEx env, bool throwFaultExceptions)
        {
            try
            {
                AuthEnv authEnv = new AuthEnv { appType = env.appType, appVersion = env.appVersion, extractOnEdit = env.extractOnEdit, alignment1 = env.alignment1 };
                BoundUserLicense bound = LicenseFactory.Instance.CreateBoundLicense(license, authEnv);
                if (bound == null)
                {
                    throw new COMException("Unsupported licence", License.E_FAIL);
                }

                DateTime lastLocalTime;
                if (TimeTamperingUtils.Instance.TimeTamperingDetected ||
                    (serverReachable ? TimeTamperingUtils.Instance.DetectOnlineTimeTampering(null, bound.IssuedTo, bound.DocServer, out lastLocalTime)
                                     : TimeTamperingUtils.Instance.DetectOfflineTimeTampering(bound.IssuedTo)))
                {
                    throw new COMException("Time tampering detected", License.E_FAIL);
                }

                try
                {
                    bound.ValidateLicense(bound.IssuedTo, bound.DocServer);
                }
                catch (COMException ex) when (ex.ErrorCode == License.E_LICENSE_UPDATE_REQUIRED)
                {
                    if (!serverReachable)
                    {
                        Logger.Log.Info("Licence update required while offline; using it until its validity ends");
                        return bound;
                    }

                    ApiSession session;
                    Sessions.Instance.GetSession(bound.IssuedTo, bound.DocServer, out session);
                    if (session == null)
                    {
                        throw;
                    }

                    string updated = session.GetDocumentLicense(bound.DocumentID);
                    using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                    {
                        dal.Licenses.LicenseUpdate(bound.IssuedTo, bound.DocumentID, bound.DocumentVersion, updated, bound.DocumentURL, bound.DocServer);
                    }

                    bound = LicenseFactory.Instance.CreateBoundLicense(updated, authEnv);
                    bound.ValidateLicense(bound.IssuedTo, bound.DocServer);
                }

                return bound;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to bind licence", ex);
                if (throwFaultExceptions)
                {
                    COMFault fault = ToFault(ex);
                    throw new FaultException<COMFault>(fault, fault.Message);
                }

                throw;
            }
        }

        /// <summary>
        /// Chunks are kept until the last one; the whole document is then decrypted with the
        /// content key of the licence behind the handle and returned (earlier calls return an
        /// empty array).
        /// </summary>
        public byte[] DecryptBasePDFDocument(uint hUserLicense, [In] byte[] encryptedBytesChunk, bool isLastChunk)
        {
            MemoryStream encrypted;
            lock (m_EncryptedChunks)
            {
                if (!m_EncryptedChunks.TryGetValue(hUserLicense, out encrypted))
                {
                    encrypted = new MemoryStream();
                    m_EncryptedChunks[hUserLicense] = encrypted;
                }

                encrypted.Write(encryptedBytesChunk, 0, encryptedBytesChunk.Length);
                if (!isLastChunk)
                {
                    return new byte[0];
                }

                m_EncryptedChunks.Remove(hUserLicense);
            }

            BoundUserLicense license = LicenseStore.Instance.GetLicense(hUserLicense);
            if (license == null)
            {
                throw new COMException("Unknown licence handle " + hUserLicense, License.E_FAIL);
            }

            byte[] plain = AESUtils.AESDecryptBuffer(Convert.FromBase64String(license.ContentKey), encrypted.ToArray());
            if (plain == null)
            {
                throw new COMException("Failed to decrypt document", License.E_FAIL);
            }

            return plain;
        }

        /// <summary>
        /// The COM form: the data travels as a string (LeanStringUtils both ways) in one piece.
        /// </summary>
        public string DecryptBasePDFDocument(uint hUserLicense, string data)
        {
            return LeanManagedUtils.LeanStringUtils.GetString(DecryptBasePDFDocument(hUserLicense, LeanManagedUtils.LeanStringUtils.GetBytes(data), true));
        }

        public string GetDocUrl(uint hUserLicense)
        {
            return LicenseStore.Instance.GetLicense(hUserLicense).DocumentURL;
        }

        public string GetOriginalLicenseXML(uint hUserLicense)
        {
            return LicenseStore.Instance.GetLicense(hUserLicense).OriginalLicenseXML;
        }

        /// <summary>
        /// True when a licence for the document is kept for the user, the user's domain or
        /// everyone.
        /// </summary>
        public bool HasLicense(string email, string licenseXml)
        {
            UnboundUserLicense license = LicenseFactory.Instance.CreateUnboundLicense(licenseXml);
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                return !string.IsNullOrEmpty(dal.Licenses.LicenseExistsUserOrDomainOrEveryone(email, license.DocumentID, null));
            }
        }

        /// <summary>
        /// The licence's COMException code and message; a server refusal of the document is a
        /// revoke (DOCUMENT_DOESNT_EXIST) or a delete (DOC_ALREADY_DELETED).
        /// </summary>
        private static COMFault ToFault(Exception ex)
        {
            var code = DalmeDex.Engine.ManagedInterfaces.LicenseCode.eAcqUnknown;
            ServerException serverEx = ex as ServerException;
            if (serverEx != null && serverEx.ServerCode == ServerCodes.DOCUMENT_DOESNT_EXIST)
                code = DalmeDex.Engine.ManagedInterfaces.LicenseCode.eAcqRevoked;
            else if (serverEx != null && serverEx.ServerCode == ServerCodes.DOC_ALREADY_DELETED)
                code = DalmeDex.Engine.ManagedInterfaces.LicenseCode.eAcqDeleted;
            else if (ex.HResult == License.E_PERMISSION_EXPIRED)
                code = DalmeDex.Engine.ManagedInterfaces.LicenseCode.eAcqExpired;
            else if (ex.HResult == License.E_NO_PERMISSIONS)
                code = DalmeDex.Engine.ManagedInterfaces.LicenseCode.eAcqNoPermissions;

            // A COMException made from a bare HRESULT may carry no text: the code stands for it.
            string message = string.IsNullOrEmpty(ex.Message) ? string.Format("0x{0:X8}", ex.HResult) : ex.Message;
            return new COMFault { Message = message, ErrorCode = ex.HResult, PeCode = code };
        }

        #endregion

        #region Print drivers and addresses

        /// <summary>
        /// A driver is blocked when its name contains one of the blocked names, ignoring case.
        /// </summary>
        public bool IsBlockedPrintDriver(string driver)
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                return dal.BlockedPrintDrivers.GetBlockedPrintDrivers()
                          .Any(blocked => !string.IsNullOrEmpty(blocked) && driver.IndexOf(blocked, StringComparison.InvariantCultureIgnoreCase) >= 0);
            }
        }

        public void UpdateAddressesListAndWaitToFinish(string server)
        {
            Logger.Log.Debug("Updating address list, server: " + server);
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                Sessions.Instance.UpdateAllUsers(false, true, dal, false);
            }
        }

        public string GetRegisteredUserName(string email, string server)
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                return dal.Registrations.GetUserFullName(email, server);
            }
        }

        public uint GetVerifiedAddressCount()
        {
            return (uint)GetVerifiedRegistrations().Count;
        }

        /// <summary>
        /// The second out is the address's permissions: the names of its granted exchange
        /// permissions joined by commas (empty when none are stored).
        /// </summary>
        public void GetVerifiedAddress(uint idx, out string email, out string server)
        {
            DataRow registration = GetVerifiedRegistrations()[(int)idx];
            email = registration.Field<string>("email");

            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                DataRow permissions = dal.ExchangePermissions.GetUserPermissions(email, registration.Field<string>("SERVER"));
                server = permissions == null ? string.Empty :
                    string.Join(",", Enum.GetNames(typeof(ExchangePermissionsTable.Fields))
                                         .Where(name => name != ExchangePermissionsTable.Fields.DEFAULT_EXPIRATION_DAYS.ToString() &&
                                                        name != ExchangePermissionsTable.Fields.WHO_CAN_VIEW.ToString() &&
                                                        permissions.Field<long>(name) == 1));
            }
        }

        public List<string> GetVerifiedUsers(string server)
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                return dal.Registrations.GetRegisteredUsersInfo(DAL.Verification.Verified, server).AsEnumerable()
                          .Select(row => row.Field<string>("email")).ToList();
            }
        }

        private static List<DataRow> GetVerifiedRegistrations()
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                return dal.Registrations.GetRegisteredUsersInfo(DAL.Verification.Verified).AsEnumerable().ToList();
            }
        }

        #endregion

        #region Additional data

        /// <summary>
        /// No source of additional document data exists in this engine: none is offered.
        /// </summary>
        public List<string> HasAdditionalData(string docID)
        {
            Logger.Log.Debug("No additional data for " + docID);
            return new List<string>();
        }

        public object GetAdditionalData(string docID, string p)
        {
            Logger.Log.Debug("No additional data " + p + " for " + docID);
            return null;
        }

        #endregion
    }
}
