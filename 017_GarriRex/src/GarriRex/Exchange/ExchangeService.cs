using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using ExchangeAPI.Interfaces;
using SQLiteDal;
using SQLiteDal.Sqlite.Handlers;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;

using Logger = DalmeDex.Engine.ServerInterop.Logger;

namespace GarriRex.Exchange
{
    /// <summary>
    /// The engine's side of the Outlook add-in's Exchange pipe (Consts.OFFICE_ADDIN_PIPE_LOCALHOST +
    /// "/" + Consts.EXCHANGE_SERVICE_SUFFIX). The add-in's files go into the Exchange send queue as
    /// Outlook documents; the engine's Exchange upload task (ExchangeUploadManager.UploadAllDocsInQueue
    /// and CompleteUploads) uploads them and reports back through IOutlookCallbacks, which this class
    /// passes on to the add-in's callback channel by mail id.
    /// </summary>
    public class ExchangeService : IExchangeService, IOutlookCallbacks
    {
        private IExchangeServiceCallback m_Callback;

        public void InitializeCallback()
        {
            m_Callback = OperationContext.Current.GetCallbackChannel<IExchangeServiceCallback>();
            ExchangeUploadManager.Instance.OutlookCallbacks = this;
        }

        public List<string> GetVerifiedUsers()
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                return dal.Registrations.GetRegisteredUsersInfo(DAL.Verification.Verified, Sessions.Instance.EmailServer).AsEnumerable()
                          .Select(row => row.Field<string>("email")).ToList();
            }
        }

        public void GetSenderAbilities(string email, out bool found, out bool outlookSendEnabled, out bool outlookMSEnabled)
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                DataRow registration = dal.Registrations.GetRegisteredUserInfo(email, Sessions.Instance.EmailServer);
                found = registration != null;
                outlookSendEnabled = found && registration.Field<string>("is_outlook_send_allowed") == "1";
                // No plan value in the tree carries this one; the add-in reads it and leaves it.
                outlookMSEnabled = false;
            }
        }

        public void CreateDocument(string mailId, string user, int watermark, long expirationMillis, string[] recipients,
            string fileName, string filePath, int securedTransferState, out string fileId)
        {
            fileId = System.Guid.NewGuid().ToString();
            ulong permset = ExchangeUploadManager.Instance.CreatePermset(new Permission { Watermark = watermark != 0 });

            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                // expiry is kept in seconds (Permission.ExpirationDate).
                dal.Documents.InsertFullDocument(fileId, fileName, (int)ExchangeAppID.Outlook, expirationMillis / 1000, filePath,
                    string.Join(",", recipients), mailId, Sessions.Instance.EmailServer, null, null);
                dal.Permissions.InsertPermission(fileId, user, (int)UserPermissions.Administer);

                foreach (string recipient in recipients)
                {
                    dal.Permissions.InsertPermission(fileId, recipient, (int)permset, (int)WELSAVO.Interfaces.EntityType.USER);
                }
            }
            Logger.Log.Debug(string.Format("Outlook document {0} ({1}) created for mail {2}", fileId, fileName, mailId));
        }

        /// <summary>
        /// Queues every document of the mail that is neither queued nor reported yet.
        /// </summary>
        public void StartUpload(string mailId)
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                foreach (DataRow doc in dal.Documents.GetDocumentsInMail(mailId).Rows)
                {
                    string docId = doc["id"] as string;
                    if (!dal.Uploads.UploadExists(docId) && !dal.Documents.IsDocumentReported(docId))
                    {
                        dal.Uploads.InsertUpload(docId, (int)ExchangeUploadState.Pending, 0, string.Empty, string.Empty);
                    }
                }
            }
        }

        public void GetUploadedFileInfo(string fileId, out long size, out string url, out string viewUrl,
            out string isSupportedFileType, out bool downloadEnabled, out string serverGuid)
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                DataRow doc = dal.Documents.GetDocumentById(fileId);
                size = new FileInfo(doc.Field<string>("path")).Length;
                url = doc.Field<string>("url");
                viewUrl = doc.Field<string>("VIEWER_URL");
                isSupportedFileType = string.Equals(doc.Field<string>("SUPPORTED_FILE_TYPE"), bool.TrueString, StringComparison.OrdinalIgnoreCase) ? "true" : "false";
                downloadEnabled = doc.Field<long>("DOWNLOAD_ENABLED") == 1;
                serverGuid = doc.Field<string>("server_doc_id");
            }
        }

        public void SetSetting(string name, string value)
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                dal.Settings.SetSysParam(name, value);
            }
        }

        public string GetSetting(string name)
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                return dal.Settings.GetStringSysParam(name);
            }
        }

        public void FireEventUploadComplete(string DocId, string URL)
        {
            m_Callback.UploadCompleted(GetMailId(DocId));
        }

        public void FireEventUnexpectedError(string DocId, int hr)
        {
            m_Callback.UploadError(GetMailId(DocId), DocId);
        }

        private static string GetMailId(string docId)
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                return dal.Documents.GetDocumentById(docId)["mailid"] as string;
            }
        }
    }
}
