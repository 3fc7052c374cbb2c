/*
 * Runs a local queue that uploads files sent through Exchange. SendFileViaExchange writes a
 * document row, permission rows and a Pending upload row to the DAL database. UploadAllDocsInQueue
 * moves each Pending row to Uploading and hands it to a thread pool, and UploadDoc sends the file
 * through an ApiSession. HandleUploadResponse and SaveUploadResponse turn the server reply into a
 * Completed, Error or renewed Pending state, and network and unknown failures are retried up to
 * MAXIMUM_NETWORK_FAILURES times. CompleteUploads then reads those states, notifies Outlook or the
 * tray form, and removes finished rows and temp files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using SQLiteDal;
using SQLiteDal.Sqlite.Handlers;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using Amib.Threading;

using Logger = DalmeDex.Engine.ServerInterop.Logger;
using UploadStatus = WELSAVO.Interfaces.UploadStatus;
using System.Runtime.InteropServices;

namespace GarriRex.Exchange
{
    /// <summary>
    /// One shared instance holds the Outlook callbacks, the upload pool and the cached file-type
    /// settings, so every caller sees the same values.
    /// </summary>
    public class ExchangeUploadManager
    {
        //singleton
        private static readonly ExchangeUploadManager m_Instance = new ExchangeUploadManager();
        private ExchangeUploadManager() { }
        public static ExchangeUploadManager Instance
        {
            get { return m_Instance; }
        }
        //end of singleton

        public void CompleteUploads(DAL dal)
        {
            DataTable uploads = dal.Uploads.GetAllUploads();
            if (uploads.Rows.Count < 1)
            {
                return;
            }

            foreach (DataRow upload in uploads.Rows)
            {
                string docid = upload["docid"] as string;
                // Each upload row is tied to a document row by docid; the document row supplies
                // the mail id, the app kind and, further down, the url, name and path.
                DataRow docRow = dal.Documents.GetDocumentById(docid);
                string mailid = docRow["mailid"] as string;
                // The app column is stored as text and parsed into ExchangeAppID; a value that is
                // not a number throws out of the whole method.
                var applicationId = (ExchangeAppID) int.Parse(docRow["app"] as string);
                if (applicationId == ExchangeAppID.Outlook &&
                    OutlookCallbacks == null)
                {
                    //outlook isn't running, we will try a bit later
                    Logger.Log.Debug("Outlook isn't running, will attempt call back later.");
                    // This returns from the whole method rather than skipping the row, so once an
                    // Outlook document is met without callbacks, every remaining row, Sync ones
                    // included, waits for a later call.
                    return;
                }

                ExchangeUploadState state = (ExchangeUploadState)int.Parse(upload["state"] as string);
                switch (state)
                {
                    case ExchangeUploadState.Completed:
                        // A mail is reported only once: when every other document of the same mail
                        // has finished uploading and this one is not yet reported. For example, in
                        // a mail with two attachments where only one is Completed, nothing happens
                        // until the second one completes.
                        if (dal.Documents.AreAllOtherDocumentsInMailUploaded(docid)
                            && !dal.Documents.IsDocumentReported(docid))
                        {
                            try
                            {
                                if (applicationId == ExchangeAppID.Outlook)
                                {
                                    Logger.Log.Debug("Attempting to call outlook on upload complete of " + docid);
                                    string url = docRow["url"] as string;
                                    OutlookCallbacks.FireEventUploadComplete(docid, url);
                                }

                                // The whole mail is marked reported before its upload rows are
                                // deleted. Sibling rows still in this loop's table then fail the
                                // IsDocumentReported check and don't fire the event a second time.
                                dal.Documents.SetAllDocumentsReportedByDocId(docid);
                                dal.Uploads.DeleteUploadsByMailId(mailid);
                                ClearTempUpload(docRow, dal);
                                Logger.Log.Info("All uploads complete for email " + mailid);

                            }
                            catch (InvalidCastException exInvalidCast)
                            {
                                // A cast failure on the callback object clears the callbacks, so
                                // later calls take the early return above until new callbacks are
                                // set.
                                OutlookCallbacks = null;
                                Logger.Log.WarnException("Outlook is probably not running", exInvalidCast);
                            }
                            catch (Exception ex)
                            {
                                //we eat all exceptions here in case the email was deleted between link creating and this part of the code.
                                Logger.Log.WarnException("Failed to report upload complete, possibly already reported for doc: " + docid, ex);
                            }
                        }
                        break;
                    case ExchangeUploadState.Error:
                        // The stored hresult is text. It is copied onto the document row together
                        // with a readable description built by CreateUploadError.
                        long hresult = long.Parse(upload["hresult"] as string);
                        dal.Documents.SetDocumentHResultByDocId(docid, hresult);
                        string docName = docRow["name"] as string;
                        string errorMessageDescription = CreateUploadError(docName, hresult);
                        dal.Documents.SetDocumentErrorDescription(docid, errorMessageDescription);

                        try
                        {
                            if (applicationId == ExchangeAppID.Outlook)
                            {
                                Logger.Log.Debug("Attempting to call outlook on upload error of " + docid);
                                // The callback takes an int, so the long hresult is narrowed by
                                // this cast.
                                int outputHResult = (int)hresult;
                                OutlookCallbacks.FireEventUnexpectedError(docid, outputHResult);
                            }
                            else if (applicationId == ExchangeAppID.Sync)
                            {
                                // A DLP rejection shows the specific description from
                                // CreateUploadError; any other error shows the generic box with
                                // the file name.
                                if (hresult == E_CONF_DLP_ERROR)
                                {
                                    Sessions.Instance.SystemTrayIconForm.WDShowError(errorMessageDescription, null);
                                }
                                else
                                {
                                    Sessions.Instance.SystemTrayIconForm.ShowExchangeErrorMessageBox(docName);
                                }
                            }

                            // Only this document's upload row is removed, unlike the Completed
                            // case, which removes every row of the mail, so sibling documents keep
                            // their own state.
                            dal.Uploads.DeleteUploadByDocId(docid);
                            ClearTempUpload(docRow, dal);
                            Logger.Log.Error("Failed to complete uploads for email " + mailid);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.ErrorException("Failed to report state to outlook for document: " + docid, ex);
                        }

                        break;
                    // Pending and Uploading rows are still in flight and are left for a later
                    // pass.
                    case ExchangeUploadState.Pending:
                        break;
                    case ExchangeUploadState.Uploading:
                        break;
                }
            }
        }

        public void UploadAllDocsInQueue(DAL dal)
        {
            DataTable uploads = dal.Uploads.GetUploadsByState((int)ExchangeUploadState.Pending);
            if (uploads.Rows.Count == 0)
            {
                return;
            }

            foreach (DataRow upload in uploads.Rows)
            {
                string documentIdToUpload = upload["docid"] as string;
                // Setting Uploading before queueing keeps a later call from queueing the same row
                // again while its work item waits or runs; UploadDoc sets the row back to Pending
                // when it wants a retry.
                dal.Uploads.UpdateUploadStatus(documentIdToUpload, (int)ExchangeUploadState.Uploading);

                Logger.Log.Debug("Going to upload document with ID " + documentIdToUpload);
                // documentIdToUpload is declared inside the loop, so each lambda captures its own
                // id. UploadDoc opens its own DAL on the worker thread and does not use this one.
                m_UploadsPool.QueueWorkItem(new WorkItemCallback((object s) => { UploadDoc(documentIdToUpload); return null; }));
            }
            m_UploadsPool.Start();
        }

        /// <summary>
        /// CompleteUploads treats null as "Outlook not running", and sets the value to null itself
        /// after an InvalidCastException.
        /// </summary>
        public IOutlookCallbacks OutlookCallbacks
        {
            get { return m_OutlookCallbacks; }
            set { m_OutlookCallbacks = value; }
        }
        
        private IOutlookCallbacks m_OutlookCallbacks;
        private SmartThreadPool m_UploadsPool = new SmartThreadPool();

        /// <summary>
        /// The allowed extensions and the secure-transfer flag are loaded together by
        /// IsFileSupported and cleared together by InitState.
        /// </summary>
        private string[] m_SupportedFileTypes;
        private bool? m_SecureTransferSupported;
        /// <summary>
        /// These are pseudo recipients stored as USER permission rows. UploadDoc recognises them
        /// again to rebuild the forward type: "everyone" by its name, "Domain" as a USER entry
        /// without '@'.
        /// </summary>
        public const string EVERYONE_PERMISSION = "everyone";
        public const string ANYONE_WITH_RECEIPIENTS_DOMAIN_PERMISSION = "Domain";
        private const long S_OK = 0;

        /// <summary>
        /// UploadDoc (null response) and HandleUploadResponse (unknown status) share this limit.
        /// Both bump the counter and then compare it with ==, so the row goes to Error on the third
        /// failure.
        /// </summary>
        private const int MAXIMUM_NETWORK_FAILURES = 3;

        public void SendFileViaExchange(string fileToUpload,
            string senderEmail,
            List<string> recipients,
            List<string> DistriutionLists,
            List<string> ADGroupIds,
            string subject,
            string message, DalmeDex.Engine.ServerInterop.Permission permissions,
            ForwardTypes forwardPermission,
            IBaseForm sendFileWindow
            )
        {
                // The work runs on a new thread that opens its own DAL and returns nothing to the
                // caller, so failures surface only through the log, the dialog and the tray form.
                Thread t = new Thread(() =>
                {
                    bool wasCopyToEngine = false;
                    try
                    {
                        using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                        {
                            // A file already tracked by sync is copied on the server by its DOC_ID
                            // instead of being queued. wasCopyToEngine marks this path so the
                            // catch block knows to show messages.
                            DataRow existingDoc = dal.SyncDocs.GetDocumentByPath(fileToUpload);
                            if (existingDoc != null)
                            {
                                wasCopyToEngine = true;
                                ApiSession activeSession = null;

                                string sSyncServer = Sessions.Instance.SyncServer;
                                // The session is looked up for the sender on the sync server; if
                                // none is found, the thrown exception reaches the catch and shows
                                // the Exchange error box.
                                Sessions.Instance.GetSession(senderEmail, sSyncServer, out activeSession);
                                if (activeSession == null)
                                    throw new WELSAVO.Interfaces.NoSessionFoundException("UploadFile failed with Exception_NoActiveSession exception!");

                                // An empty subject or message is sent as null.
                                UploadDocumentInfo info = new UploadDocumentInfo { DeviceType = DeviceType.ExchangeOutLook, DocId = existingDoc["DOC_ID"] as string, MailSubject = string.IsNullOrEmpty(subject) ? null : subject, MailMessage = string.IsNullOrEmpty(message) ? null : message, Permissions = permissions, Recipients = recipients, ADGroupIds = ADGroupIds, DistriutionLists = DistriutionLists, WhoCanView = forwardPermission };
                                activeSession.CopyDocumentToExchange(info);
                            }
                            else
                            {
                                // A new file goes into the local queue as a document row,
                                // permission rows and a Pending upload row, which
                                // UploadAllDocsInQueue later picks up.
                                string server = Sessions.Instance.SyncServer;

                                //check registered permissions
                                ulong permset = CreatePermset(permissions);

                            // Both ids are fresh GUIDs, so each send is its own single-document
                            // mail, and CompleteUploads can report it as soon as that document
                            // completes.
                            string docId = System.Guid.NewGuid().ToString(), mailid = System.Guid.NewGuid().ToString();

                                // Recipients are stored comma-joined; UploadFile splits them on
                                // ',' again.
                                string recipientsString = string.Join(",", recipients.ToArray());

                                dal.Documents.InsertFullDocument(docId, Path.GetFileName(fileToUpload), (int)ExchangeAppID.Sync, permissions.ExpirationDate, fileToUpload, recipientsString, mailid, server, subject, message);
                                // The sender row goes in first, with Administer and no entity
                                // type. UploadDoc takes the session email from the first
                                // permission row and the bit set from the last, so this order
                                // counts if rows come back as inserted.
                                dal.Permissions.InsertPermission(docId, senderEmail, (int)DalmeDex.Engine.ManagedInterfaces.UserPermissions.Administer);

                                foreach (string user in recipients)
                                {
                                    // Every recipient, distribution list and AD group gets the
                                    // same bit set, tagged with its entity type so that UploadDoc
                                    // can sort them apart again.
                                    dal.Permissions.InsertPermission(docId, user, (int)permset, (int)WELSAVO.Interfaces.EntityType.USER);
                                }

                                foreach (string distributionlist in DistriutionLists)
                                {
                                    dal.Permissions.InsertPermission(docId, distributionlist, (int)permset, (int)WELSAVO.Interfaces.EntityType.GROUP);
                                }

                                 foreach (string adgroupid in ADGroupIds)
                                {
                                    dal.Permissions.InsertPermission(docId, adgroupid, (int)permset, (int)WELSAVO.Interfaces.EntityType.ACTIVE_DIRECTORY_GROUP);
                                }

                                // The forward scope is stored as one extra USER row with a fixed
                                // name; any other ForwardTypes value adds no row.
                                if (forwardPermission == WELSAVO.Interfaces.ForwardTypes.EVERYONE)
                                {
                                    dal.Permissions.InsertPermission(docId, ExchangeUploadManager.EVERYONE_PERMISSION, (int)permset, (int)WELSAVO.Interfaces.EntityType.USER);
                                }
                                else if (forwardPermission == WELSAVO.Interfaces.ForwardTypes.ANYONE_WITH_RECEIPIENTS_DOMAIN)
                                {
                                    dal.Permissions.InsertPermission(docId, ExchangeUploadManager.ANYONE_WITH_RECEIPIENTS_DOMAIN_PERMISSION, (int)permset, (int)WELSAVO.Interfaces.EntityType.USER);
                                }

                                // The upload starts as Pending with S_OK and empty strings, with
                                // no failed attempts recorded yet.
                                dal.Uploads.InsertUpload(docId, (int)ExchangeUploadState.Pending, (int)S_OK, string.Empty, string.Empty);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the server-copy path closes the dialog and shows a message; a
                        // failure while writing the queue rows is only logged.
                        if (wasCopyToEngine)
                        {
                            // close dialog
                            sendFileWindow.CloseLastMessageBox();
                            Logger.Log.ErrorException(fileToUpload + ": Failed to copy doc from WS to exchange", ex);
                            WELSAVO.Interfaces.ServerException serverException = ex as WELSAVO.Interfaces.ServerException;
                            // A NO_SECURE_TRANSFER_ALLOWED server code shows the unsupported-type
                            // message; every other failure shows the generic Exchange error box
                            // with the file name.
                            if (serverException != null && serverException.Code == ServerCodes.NO_SECURE_TRANSFER_ALLOWED)
                            {
                                Sessions.Instance.SystemTrayIconForm.ShowUnsupportedTypeMessage();
                            }
                            else
                            {
                                Sessions.Instance.SystemTrayIconForm.ShowExchangeErrorMessageBox(Path.GetFileName(fileToUpload));
                            }
                        }
                        else
                        {
                            Logger.Log.ErrorException("Failed to put exchange data in DB", ex);
                        }
                    }

                    return;
                });
                t.Start();
        }

        public void InitState()
        {
            // Clearing both values makes the next IsFileSupported call reload them from the
            // database.
            m_SupportedFileTypes = null;
            m_SecureTransferSupported = null;
        }

        public FileSupportLevel IsFileSupported(string path)
        {
            try
            {
                // Path.GetExtension keeps the leading dot, so "report.PDF" gives ".PDF", which is
                // compared with the stored entries without regard to case.
                string extension = Path.GetExtension(path);

                // Values load only when neither is cached. Once the extension list is set, the
                // database is not read again until InitState.
                if (m_SupportedFileTypes == null && !m_SecureTransferSupported.HasValue)
                {
                    using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                    {
                        string storedValue = dal.Settings.GetStringSysParam("SupportedUploadFileExt");
                        m_SupportedFileTypes = storedValue.Split(';');
                        var json = dal.Registrations.GetRegisteredUserInfo(SyncUtils.Instance.GetActiveSyncUserEmail(), Sessions.Instance.SyncServer);
                        // A stored 0 for isSecureTransferNotAllowed means secure transfer is
                        // allowed.
                        m_SecureTransferSupported = int.Parse(json["isSecureTransferNotAllowed"] as string) == 0;
                    }
                }
                // A listed extension is Supported. Otherwise the file can still go as
                // SecureTransfer when that is allowed, and if not, it is Unsupported.
                if (m_SupportedFileTypes.Contains(extension, StringComparer.InvariantCultureIgnoreCase))
                {
                    return FileSupportLevel.Supported;
                }
                else if (m_SecureTransferSupported == true)
                {
                    return FileSupportLevel.SecureTransfer;
                }
                else
                {
                    return FileSupportLevel.Unsupported;
                }

            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to check if file is supported: " + path, ex);
            }

            // Any failure while loading or checking falls back to Unsupported.
            return FileSupportLevel.Unsupported;
        }

        /// <summary>
        /// These codes come from MakeConfHR. CONVERSION_FAILED is the catch-all: it is used when
        /// retries run out, when temp-file preparation fails and for unknown statuses in
        /// GetHResult.
        /// </summary>
        private readonly long E_CONF_CONVERSION_FAILED = (long)DalmeDex.Engine.ServerInterop.Sessions.MakeConfHR(0x2001);
        private readonly long E_CONF_POLICY_ERROR = (long)DalmeDex.Engine.ServerInterop.Sessions.MakeConfHR(0x2005);
        private readonly long E_CONF_DLP_ERROR = (long)DalmeDex.Engine.ServerInterop.Sessions.MakeConfHR(0x2006);

        private string CreateUploadError(string docName, long lHr)
        {
            // Policy errors get fixed text; DLP and every other code embed the document name in
            // their resource text.
            if (lHr == E_CONF_POLICY_ERROR)
            {
                return GarriRex.Properties.Resources.ExchangePolicyDoesNotMatchErrorText;
            }
            else if (lHr == E_CONF_DLP_ERROR)
            {
                return string.Format(GarriRex.Properties.Resources.DLPExchangeErrorText, docName);
            }
            else
            {
                return string.Format(GarriRex.Properties.Resources.OutlookErrorHTML, docName);
            }
        }

        private void UploadDoc(string docId)
        {
            try
            {
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    DataRow docRow = dal.Documents.GetDocumentById(docId);

                    var applicationId = (ExchangeAppID)int.Parse(docRow["app"] as string);
                    string path = docRow["path"] as string;
                    // A temp-upload row keyed by the original path means a large file was already
                    // copied aside in an earlier pass.
                    DataRow tempUpload = dal.TempUploads.GetRowByOriginalPath(path);
                    string contentGuid = null;
                    string tmpPath = null;

                    // An empty path is only logged and processing goes on; if no temp row exists,
                    // the FileInfo further down throws into the outer catch.
                    if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(path.Trim()))
                    {
                        Logger.Log.Error("path is NULL or empty.");
                    }

                    string docName = docRow["name"] as string;
                    Logger.Log.Debug(String.Format("Preparing to upload id={0} path={1} name={2}", docId, path, docName));

                    //get permissions
                    DataTable permissions = dal.Permissions.GetDocumentPermissions(docId);
                    // The bit set is read from the last permission row and the session email from
                    // the first, which matches SendFileViaExchange: the sender first, then the
                    // shared bit set on every later row.
                    long permsSet = long.Parse(permissions.Rows[permissions.Rows.Count - 1]["permission"] as string);
                    // expiry is stored as text; 0 means never expires, as decoded by
                    // ParsePermissions.
                    ulong expiration = ulong.Parse(docRow["expiry"] as string);
                    string email = permissions.Rows[0]["useremail"] as string;
                    ForwardTypes forwardPermission = ForwardTypes.RECEIPIENTS_ONLY;

                    // An "everyone" row wins. Otherwise any USER row without '@', such as the
                    // "Domain" row, means domain-wide forwarding, and if neither exists it stays
                    // recipients only.
                    if (permissions.AsEnumerable().Any(x => String.Equals(x["useremail"] as string, EVERYONE_PERMISSION, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        forwardPermission = ForwardTypes.EVERYONE;
                    }
                    else if (permissions.AsEnumerable().Any(x => !((x["useremail"] as string).Contains('@')) && ((long)x["ENTITY_TYPE"] == (long)WELSAVO.Interfaces.EntityType.USER)))
                    {
                        forwardPermission = ForwardTypes.ANYONE_WITH_RECEIPIENTS_DOMAIN;
                    }

                    string recipients = (docRow["recipients"] as string).Trim();
                    string server = docRow["SERVER"] as string;
                    // Rows without a SERVER value fall back to the email server.
                    if (string.IsNullOrEmpty(server))
                    {
                        server = Sessions.Instance.EmailServer;
                    }

                    ApiSession activeSession = null;
                    Sessions.Instance.GetSession(email, server, out activeSession);
                    // With no session, the row goes back to Pending without counting a failure, so
                    // a later UploadAllDocsInQueue pass retries it.
                    if (activeSession == null)
                    {
                        Logger.Log.Error("UploadFile failed with Exception_NoActiveSession exception!");
                        dal.Uploads.UpdateUploadStatus(docId, (int)ExchangeUploadState.Pending);
                        return;
                    }

                    string mailSubject, mailBody;
                    List<string> recipientsList, manualShareRecipientsList;
                    BaseException outError;

                    // When the organisation's sync policy rejects the file, a made-up policy-error
                    // result goes to HandleUploadResponse. That stores E_CONF_POLICY_ERROR and
                    // moves the row to Error without an upload attempt.
                    if (activeSession.UserPlan.OrgSyncPolicy != null && !SyncUtils.Instance.IsFileSupported(activeSession.UserPlan.OrgSyncPolicy, path, out outError))
                    {
                        UploadResult policyErrorResult = new UploadResult();
                        policyErrorResult.Status = UploadStatus.EngineExchange_DocumentCreationPolicyError;
                        HandleUploadResponse(activeSession, docId, email, policyErrorResult, server, dal);
                        return;
                    }

                    Logger.Log.Debug(string.Format("Recipients {0} for document {1}", recipients, docId));

                    mailSubject = docRow["MAIL_SUBJECT"] as string;
                    mailBody = docRow["MAIL_BODY"] as string;

                    recipientsList = new List<string>();
                    manualShareRecipientsList = new List<string>();
                    // GROUP rows fill the distribution-list list and ACTIVE_DIRECTORY_GROUP rows
                    // fill the AD group list; USER recipients already sit in the comma-joined
                    // recipients column.
                    foreach (DataRow row in permissions.Rows)
                    {
                        if ((long)row["ENTITY_TYPE"] == (long)WELSAVO.Interfaces.EntityType.GROUP)
                        {
                            string rec = row["useremail"] as string;
                            if (!string.IsNullOrEmpty(rec))
                            {
                                recipientsList.Add(rec);
                            }
                        }
                        else if ((long)row["ENTITY_TYPE"] == (long)WELSAVO.Interfaces.EntityType.ACTIVE_DIRECTORY_GROUP)
                        {
                            string manualShareRec = row["useremail"] as string;
                            if (!string.IsNullOrEmpty(manualShareRec))
                            {
                                manualShareRecipientsList.Add(manualShareRec);
                            }
                        }
                    }

                    if (tempUpload != null)
                    {
                        // A prepared temp copy supplies the content GUID and temp path that are
                        // handed to the uploader.
                        contentGuid = tempUpload["CONTENT_GUID"] as string;
                        tmpPath = tempUpload["TEMP_PATH"] as string;
                    }
                    else
                    {
                        FileInfo uploadFile = new FileInfo(path);
                        // A file over MaxBytesFileSizeForMemory is not uploaded in this pass. A
                        // separate thread copies it to a temp file, gets a content GUID, records
                        // the temp row and sets the upload back to Pending; the next pass finds
                        // that temp row and uploads. Until then the row stays Uploading, so no
                        // pass requeues it.
                        if (uploadFile.Length > Settings.Default.MaxBytesFileSizeForMemory)
                        {
                            new Thread(() =>
                           {
                               try
                               {
                                   tmpPath = Utils.FileSysUtils.CreateTempFileForUpload(uploadFile);
                                   contentGuid = activeSession.CreateFileUploader().GetNewGuidForDocument();
                                   // The thread opens its own DAL because the outer one is
                                   // disposed as soon as this method returns.
                                   using (DAL localDal = new DAL(Sessions.Instance.DatabasePath))
                                   {
                                       localDal.TempUploads.InsertTempUpload(path, tmpPath, (int)WELSAVO.Interfaces.FileDeviceType.Exchange, contentGuid, null, null);
                                       localDal.Uploads.UpdateUploadStatus(docId, (int)ExchangeUploadState.Pending);
                                   }
                               }
                               catch (Exception ex)
                               {
                                   Logger.Log.ErrorException("Operation failed", ex);
                                   try
                                   {
                                       using (DAL errorDal = new DAL(Sessions.Instance.DatabasePath))
                                       {
                                           // If preparation fails, the upload goes straight to
                                           // Error with E_CONF_CONVERSION_FAILED, which
                                           // CompleteUploads then reports.
                                           errorDal.Uploads.UpdateUpload(docId, (int)ExchangeUploadState.Error, E_CONF_CONVERSION_FAILED, string.Empty);
                                       }
                                   }
                                   catch (Exception dbEx)
                                   {
                                       Logger.Log.ErrorException("Failed to update upload state for document " + docId, dbEx);
                                   }
                               }
                           }).Start();
                            return;
                        }
                    }

                    // The last argument asks the server to send the email only for documents that
                    // came from Sync.
                    UploadResult response = UploadFile(activeSession, email, permsSet, expiration, recipients, recipientsList, manualShareRecipientsList, docName, path, docId, server, mailSubject, mailBody, forwardPermission, contentGuid, tmpPath, applicationId == ExchangeAppID.Sync);
                    if (response == null)
                    {
                        // A null result means UploadFile caught an exception. The counter is
                        // bumped and the row returns to Pending; after failures 1 and 2 it is
                        // retried, and at 3 it becomes Error.
                        dal.Uploads.IncreaseUploadFailedAttempts(docId);
                        if (dal.Uploads.GetUploadFailedAttempts(docId) == MAXIMUM_NETWORK_FAILURES)
                        {
                            dal.Uploads.UpdateUpload(docId, (int)ExchangeUploadState.Error, E_CONF_CONVERSION_FAILED, string.Empty);
                        }
                        else
                        {
                            dal.Uploads.UpdateUploadStatus(docId, (int)ExchangeUploadState.Pending);
                        }
                        return;
                    }
                    HandleUploadResponse(activeSession, docId, email, response, server, dal);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged here and not rethrown, so the pool's work item ends
                // normally.
                Logger.Log.ErrorException(string.Format("Unexpected error during upload. Deleting the document {0} from uploads queue...", docId), ex);
            }
        }

        private UploadResult UploadFile(ApiSession activeSession, string email, long permsSet, ulong expiration, string recipientList, List<string> DistriutionLists, List<string> ADGroupIds, string docName, string path, string docId, string server, string mailSubject, string mailBody, ForwardTypes forwardPermission, string contentGuid, string tmpPath, bool sendEmail)
        {
            try
            {
                IUploadDocumentInfo info = new UploadDocumentInfo();
                info.Name = docName;
                info.FullLocalPath = path;
                // The bits and expiry turn back into a Permission through ParsePermissions.
                info.Permissions = ParsePermissions(permsSet, expiration);
                // The comma-joined recipients are split back into a list; an empty string gives
                // null rather than an empty list.
                info.Recipients = !string.IsNullOrEmpty(recipientList) ? recipientList.Split(',').ToList() : null;
                info.ADGroupIds = ADGroupIds;
                info.DistriutionLists = DistriutionLists;
                info.Key = new UploadKey();
                info.WhoCanView = forwardPermission;
                info.DeviceType = DeviceType.ExchangeOutLook;
                info.MailSubject = string.IsNullOrEmpty(mailSubject) ? null : mailSubject;
                info.MailMessage = string.IsNullOrEmpty(mailBody) ? null : mailBody;
                info.TmpFilePath = tmpPath;
                // DocId sent to the uploader is the temp content GUID, not the local docId; it is
                // null when no temp copy was made.
                info.DocId = contentGuid;
                info.SendEmail = sendEmail;
                return activeSession.CreateFileUploader().UploadDocument(info);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException(String.Format("Upload of document name: {0}, ID: {1}", docName, docId), ex);
                // Any exception becomes a null result, which UploadDoc counts as a failed attempt.
                return null;
            }
        }

        private DalmeDex.Engine.ServerInterop.Permission ParsePermissions(long lPermsSet, ulong expiration)
        {
            DalmeDex.Engine.ServerInterop.Permission returnVal = new DalmeDex.Engine.ServerInterop.Permission();

            // An expiration of 0 means never expires; any other value is also passed on as the
            // expiration date.
            var neverexpires = expiration != 0 ? false : true;
            // Bit meanings mirror CreatePermset: 2 Edit, 4 Print, 8 Copy, 16 Spotlight, 32
            // Watermark, 64 ProgAccess, 128 DownloadProtected, 256 DownloadOriginal, 512
            // IsOpenForAnyone. For example, 12 sets only Print and Copy.
            var downloadready = ((lPermsSet & 8) == 8);
            var view = ((lPermsSet & 2) == 2);
            var print = ((lPermsSet & 4) == 4);
            var highlight = ((lPermsSet & 16) == 16);
            var watermark = ((lPermsSet & 32) == 32);
            var download_disabled = ((lPermsSet & 128) == 128);
            var programmaticAccess = ((lPermsSet & 64) == 64);
            var download_original = ((lPermsSet & 256) == 256);
            var isOpenForAnyone = ((lPermsSet & 512) == 512);
            returnVal.DownloadOriginal = download_original;
            returnVal.DownloadProtected = download_disabled;
            returnVal.Copy = downloadready;
            returnVal.Print = print;
            returnVal.Edit = view;
            returnVal.Spotlight = highlight;
            returnVal.Watermark = watermark;
            returnVal.ExpirationDate = (long)expiration;
            returnVal.NeverExpires = neverexpires;
            returnVal.ProgAccess = programmaticAccess;
            returnVal.IsOpenForAnyone = isOpenForAnyone;

            return returnVal;
        }

        public ulong CreatePermset(DalmeDex.Engine.ServerInterop.Permission permissions)
        {
            // This builds the bit set that ParsePermissions reads back: Print and Copy give 4 | 8
            // = 12. ExpirationDate and NeverExpires are not encoded, because expiry travels
            // separately in the document row.
            ulong permset = 0;
            if (permissions.Print)
            {
                permset |= 4;
            }
            if (permissions.Copy)
            {
                permset |= 8;
            }
            if (permissions.Edit)
            {
                permset |= 2;
            }
            if (permissions.Spotlight)
            {
                permset |= 16;
            }
            if (permissions.Watermark)
            {
                permset |= 32;
            }
            if (permissions.DownloadProtected)
            {
                permset |= 128;
            }
            if (permissions.ProgAccess)
            {
                permset |= 64;
            }
            if (permissions.DownloadOriginal)
            {
                permset |= 256;
            }
            if (permissions.IsOpenForAnyone)
            {
                permset |= 512;
            }
            return permset;
        }

        public void ClearTempUpload(DataRow docRow, DAL dal)
        {
            string originalFilePath = docRow.Field<string>("path");
            DataRow tempUploadRow = dal.TempUploads.GetRowByOriginalPath(originalFilePath);
            if (tempUploadRow == null)
            {
                return;
            }

            string tempPath = tempUploadRow.Field<string>("TEMP_PATH");
            // The temp row is removed before the file. A failed file delete is only logged, which
            // leaves the file on disk with no row pointing at it.
            dal.TempUploads.DeleteByOriginalPath(originalFilePath);
            try
            {
                // When the temp path is the original path itself, the file is the user's source
                // and is kept.
                if (!string.Equals(tempPath, originalFilePath, StringComparison.InvariantCultureIgnoreCase))
                {
                    File.Delete(tempPath);
                }
            }
            catch (SystemException ex)
            {
                Logger.Log.WarnException("Failed to delete tmp file: " + tempPath, ex);
            }
        }

        private void HandleUploadResponse(ApiSession activeSession, string docId, string ownerEmail, UploadResult uploadResponse, string server, DAL dal)
        {
            // If the upload row no longer exists locally, the server copy is deleted; the response
            // below is still processed.
            if (!dal.Uploads.UploadExists(docId))
            {
                try
                {
                    activeSession.DeleteDocument(docId, DeviceType.ExchangeOutLook);
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to delete the document " + docId, ex);
                }
            }

            // Success, policy and DLP results are final and saved. Network errors and locked
            // source files go back to Pending without counting an attempt, and any other status
            // counts attempts the same way UploadDoc does.
            if (uploadResponse.Status == UploadStatus.Success)
            {
                SaveUploadResponse(dal, docId, uploadResponse);
                Logger.Log.Info(string.Format("Document {0} was uploaded successfully.", docId));
            }
            else if (uploadResponse.Status == UploadStatus.NetworkError)
            {
                Logger.Log.Error(string.Format("network error during for docId={0}, will try later", docId));
                dal.Uploads.UpdateUploadStatus(docId, (int)ExchangeUploadState.Pending);
            }
            else if (uploadResponse.Status == UploadStatus.EngineEmbedding_SourceFileIsLocked)
            {
                Logger.Log.Error(string.Format("file is locked: docId={0}, will try later", docId));
                dal.Uploads.UpdateUploadStatus(docId, (int)ExchangeUploadState.Pending);
            }
            else if (uploadResponse.Status == UploadStatus.EngineExchange_DocumentCreationPolicyError)
            {
                Logger.Log.Warn(string.Format("File doesn't match policy: docId={0}", docId));
                SaveUploadResponse(dal, docId, uploadResponse);
            }
            else if (uploadResponse.Status == UploadStatus.EngineExchange_DLPRejectFiles)
            {
                Logger.Log.Warn(string.Format("File rejected by DLP docId={0}", docId));
                SaveUploadResponse(dal, docId, uploadResponse);
            }
            else
            {
                Logger.Log.Error("server upload error for docId=" + docId);

                dal.Uploads.IncreaseUploadFailedAttempts(docId);
                //if we had faied uploads too many times we just give up
                if (dal.Uploads.GetUploadFailedAttempts(docId) == MAXIMUM_NETWORK_FAILURES)
                {
                    Logger.Log.Error("maximum failed attempts have been reached, cancel the upload docId=" + docId);
                    // At the third failed attempt the response is saved; GetHResult turns its
                    // status into E_CONF_CONVERSION_FAILED, which puts the row in Error.
                    SaveUploadResponse(dal, docId, uploadResponse);
                }
                else
                {
                    Logger.Log.Warn("errors during upload but we continue to try docId=" + docId);
                    dal.Uploads.UpdateUploadStatus(docId, (int)ExchangeUploadState.Pending);
                }
            }
        }

        private void SaveUploadResponse(DAL dal, string docId, UploadResult response)
        {
            // Every result stores its hresult on the document. A non-zero one sets the upload to
            // Error for CompleteUploads; S_OK sets it to Completed with the url.
            long hr = GetHResult(response);
            dal.Documents.SetDocumentHResultByDocId(docId, hr);
            if (hr != S_OK)
            {
                Logger.Log.Error("update doc upload error docId=" + docId);
                dal.Uploads.UpdateUpload(docId, (int)ExchangeUploadState.Error, hr, string.Empty);
            }
            else
            {
                string url = response.Uri;
                string uuidFromSrv = response.GUID;
                string viewerUrl = response.ViewerUri;
                // Nullable values are stored as their text form, or as null.
                string openForAnyone = response.OpenToAnyone != null ? response.OpenToAnyone.ToString() : null;
                string supportedFileType = response.SupportedFileType != null ? response.SupportedFileType.ToString() : null;

                Logger.Log.Info(string.Format("upload on engine side is OK. docId={0} uuidFromSrv={1} urlFromSrv={2} ", docId, uuidFromSrv, url));

                dal.Uploads.UpdateUpload(docId, (int)ExchangeUploadState.Completed, S_OK, url);
                dal.Documents.SetDocumentURLByDocId(docId, url);
                dal.Documents.SetDocumentViewerURLByDocId(docId, viewerUrl);
                dal.Documents.SetDocumentUUIDByDocId(docId, uuidFromSrv);
                dal.Documents.SetOpenToAnyoneByDocId(docId, openForAnyone);
                dal.Documents.SetDownalodEnabledByDocId(docId, response.DownloadEnabled);
                dal.Documents.SetSupportedFileTypeByDocId(docId, supportedFileType);
            }
        }

        private long GetHResult(UploadResult response)
        {
            // Success maps to S_OK and policy and DLP rejections to their own codes; every other
            // status keeps E_CONF_CONVERSION_FAILED.
            long hr = E_CONF_CONVERSION_FAILED;
            if (response.Status == UploadStatus.Success)
            {
                hr = S_OK;
            }
            else if (response.Status == UploadStatus.EngineExchange_DocumentCreationPolicyError)
            {
                hr = E_CONF_POLICY_ERROR;
            }
            else if (response.Status == UploadStatus.EngineExchange_DLPRejectFiles)
            {
                hr = E_CONF_DLP_ERROR;
            }
            return hr;
        }
	}
}
