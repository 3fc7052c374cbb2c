/*
 * Wraps calls to an Exchange-side WCF service in Rx observables for the add-in's attachment
 * workflow. UploadAttachment chains the other members: ResolveDalmeDexUser picks the sender
 * account, CanSendProtected checks that the account may send, CreateDocumentAndUpload starts the
 * transfer, and the upload-complete or upload-error callback for the mail's EntryID decides the
 * outcome before the file info is fetched. Service calls go through
 * ExchangeServiceFactory.ExecuteWCFMethod, so each call runs when its observable is subscribed.
 * Timed results and the final upload result arrive on the injected Scheduler, which must be set
 * before those methods are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using ExchangeAPI;
using ExchangeAPI.Interfaces;
using Unity;
using GarbeVik.Models;
using GarbeVik.Properties;
using GarbeVik.Stubs;

namespace GarbeVik.Api
{
    public class DalmeDexApi : IDalmeDexApi
    {
        /// <summary>
        /// Signals that the sender's account may not send; UploadAttachment raises it through the
        /// observable rather than throwing it.
        /// </summary>
        public class SettingsException : Exception
        {
            public SettingsException(string message) : base(message)
            {
            }
        }

        /// <summary>
        /// Keeps the factory for service calls and takes its Callbacks object, whose subjects carry
        /// the asynchronous upload results that UploadAttachment listens to.
        /// </summary>
        public DalmeDexApi(IExchangeServiceFactoy exchangeServiceFactory)
        {
            ExchangeServiceFactory = exchangeServiceFactory;
            ExchangeServiceCallbackObservable = exchangeServiceFactory.Callbacks;
        }

        /// <summary>
        /// Unity fills this by property injection under the name MainThreadScheduler; the Delay and
        /// ObserveOn calls here pass it, so it must be set before they run.
        /// </summary>
        [Dependency("MainThreadScheduler")]
        public IScheduler Scheduler { get; set; }

        [Dependency]
        public IPdfGenerator PDFGenerator { get; set; }

        protected IExchangeServiceFactoy ExchangeServiceFactory { get; set; }
        protected IExchangeServiceCallbackObservable ExchangeServiceCallbackObservable { get; set; }

        public IObservable<Unit> EnsureConversationFolder(string conversationId)
        {
            var responseStub = Observable.Return(Unit.Default);
            return responseStub.Delay(TimeSpan.FromSeconds(2), Scheduler);
        }

        public IObservable<IWDUploadInfo> UploadAttachment(string senderAddress, string fileName, string pathToLocalFile, IWDMailItem wdMailItem)
        {
            // Each stage starts only after the previous one emits, and an error from any stage
            // ends the whole chain, including the SettingsException below and the upload-error
            // callback; the final WDUploadInfo is observed on Scheduler.
            return ResolveDalmeDexUser(senderAddress)
                .SelectMany(wdxEmail => CanSendProtected(wdxEmail).SelectMany(sendEnabled =>
                {
                    // When the account may not send, the user is told and the stage yields an
                    // error, so no document is created.
                    if (!sendEnabled)
                    {
                        // The Windows Forms box: WPF's (PresentationFramework) does not load under Mono.
                        System.Windows.Forms.MessageBox.Show(
                            Resources.NotAbleToSendFromDevice,
                            Resources.CompanyName, System.Windows.Forms.MessageBoxButtons.OK);
                        return Observable.Throw<string>(
                            new SettingsException("Attempted to UploadAttachment() but IsOutlookSendEnabled was not enabled"));
                    }
                    return Observable.Return(wdxEmail);
                }))
                .SelectMany(wdxEmail =>
                {
                    // EntryID is the key that both callbacks report, so it links this upload to
                    // its completion or error notice.
                    var mailID = wdMailItem.Item.EntryID;
                    // These filters subscribe before the upload starts and keep the first result,
                    // so a callback that fires before CreateDocumentAndUpload yields a file ID is
                    // not lost.
                    var uploadSucceed = ExchangeServiceCallbackObservable.UploadCompleteObs
                        .Where(responseMailId => { return responseMailId == mailID; });
                    // An error notice becomes an OnError carrying the mail and file IDs, so the
                    // merged result fails instead of completing.
                    var uploadFailed = ExchangeServiceCallbackObservable.UploadErrorObs
                        .Where(responseValue => { return responseValue.Item1 == mailID; })
                        .SelectMany(ex =>
                        {
                            return Observable.Throw<string>(new Exception(string.Format("Email {0} upload file {1} failed", ex.Item1, ex.Item2)));
                        });
                    var uploadResult = Observable.Merge(uploadSucceed, uploadFailed)
                        .Take(1)
                        .Replay();
                    // The connection is disposed in Finally below, which drops the callback
                    // subscriptions on success, on failure or on unsubscribe.
                    var uploadResultConnection = uploadResult.Connect();

                    return CreateDocumentAndUpload(fileName, pathToLocalFile, wdxEmail, wdMailItem).SelectMany(
                        fileID =>
                        {
                            // Waits for the first matching callback and then passes on the file ID
                            // from CreateDocument; the callback's own value is dropped.
                            return uploadResult
                                .Select(_ => fileID);
                        })
                        .Finally(uploadResultConnection.Dispose);
                })
                .SelectMany(fileID =>
                {
                    // Looks up the uploaded file by its ID; the URL, view URL, file-type flag,
                    // download flag and server GUID go into the WDUploadInfo.
                    return ExchangeServiceFactory.ExecuteWCFMethod(service =>
                    {
                        string url;
                        long fileSize;
                        string viewUrl;
                        string isSupportedFileType;
                        bool downloadEnabled;
                        string serverGuid;
                        service.GetUploadedFileInfo(fileID,
                            out fileSize,
                            out url,
                            out viewUrl,
                            out isSupportedFileType,
                            out downloadEnabled,
                            out serverGuid);
                        return new WDUploadInfo(url, viewUrl, isSupportedFileType, downloadEnabled, serverGuid);
                    });
                })
                .ObserveOn(Scheduler);
        }
    
        public IObservable<Unit> EnsureContributors(string conversationId, string[] emailAddresses)
        {
            var responseStub = Observable.Return(Unit.Default);
            return responseStub.Delay(TimeSpan.FromSeconds(2), Scheduler);
        }

        public IObservable<string> DownloadAttachment(string conversationId, string docId, string versionId)
        {
            // Builds APPDATA\Local\Temp\LordeRen\{conversationId}\{docId}. The PDF is named
            // {versionId}.pdf, for example "v3" gives "v3.pdf".
            string tempFileLocationPrefix = String.Format("{0}\\Local\\Temp\\LordeRen\\{1}\\{2}", Environment.GetEnvironmentVariable("APPDATA"), conversationId, docId);
            string extension = ".pdf";
            string pdfFilename = versionId + extension;
            // The PDF is generated when DownloadAttachment is called, not on subscription; the
            // returned path is then emitted ten seconds later on Scheduler.
            string pdfFilePath = PDFGenerator.Generate(tempFileLocationPrefix, pdfFilename);
            var responseStub = Observable.Return(pdfFilePath);
            return responseStub.Delay(TimeSpan.FromSeconds(10), Scheduler);
        }

        public bool IsAuthenticated()
        {
            return true;
        }

        public IObservable<IAbilities> GetAbilities()
        {
            var timerOne = Observable.Return("dummy").Delay(TimeSpan.FromSeconds(10), Scheduler);
            var timerTwo = Observable.Return("dummy2").Delay(TimeSpan.FromSeconds(5), Scheduler);
            // Zip waits for both values, so the abilities arrive once the longer ten-second delay
            // has passed; the emitted strings are ignored.
            var zipped = Observable.Zip(timerOne, timerTwo);
            return zipped.Select(input =>
            {
                var abilities = new Abilities
                {
                    IsSecuredTransferAllowed = true,
                    IsWatermarkDefault = true,
                    DownloadOriginalPermissions = PermissionMode.Allowed,
                    DownloadProtectedPermissions = PermissionMode.Allowed,
                    CanCopy = true,
                    CanEdit = true,
                    CanPrint = true,
                    AllowSpotlight = true,
                    CanDownloadOriginal = true,
                    CanDownloadProtected = true,
                    AllowWatermark = true,
                    AllowProgrammaticAccess = true,
                    DefaultExpirationDays = 30,
                    AllowCurtain = true,
                    AllowPDFPrint = true,
                    WhoGetsPermissions = WhoGetsPermissionsOptions.EVERYONE,
                    CanUseExchangeAutoComplete = true,
                    CanUseWorkspaceAutoComplete = true,
                    SimpleShareEnabled = true,
                    SimpleShareDefault = true,
                };

                return abilities;
            });
        }

        /// <summary>
        /// A non-empty address must appear in the verified list and is returned as given. A null or
        /// empty address takes the first verified user. Anything else logs and throws inside the
        /// service call, which reaches subscribers as OnError. For example, an empty address with
        /// verified users [a, b] yields a.
        /// </summary>
        public IObservable<string> ResolveDalmeDexUser(string wdxAddress)
        {
            return ExchangeServiceFactory.ExecuteWCFMethod(service =>
            {
                var verifiedUsers = service.GetVerifiedUsers();
                if (!String.IsNullOrEmpty(wdxAddress))
                {
                    if (verifiedUsers.Contains(wdxAddress))
                    {
                        return wdxAddress;
                    }
                } else if (verifiedUsers.Count > 0)
                {
                    return verifiedUsers.First();
                }
                // The log line shows DEFAULT for an empty address, while the thrown message
                // carries the address as it was given.
                var errMsg = String.Format("There is no verified DalmeDex account for {0}",
                    (String.IsNullOrEmpty(wdxAddress) ? "DEFAULT" : wdxAddress));
                Logger.Log.Fatal(errMsg);
                throw new Exception("There is no verified DalmeDex account for the email sender " + wdxAddress);
            });
        }

        /// <summary>
        /// Runs the setter on the service when subscribed and emits Unit once it returns.
        /// </summary>
        public IObservable<Unit> SetSetting(string name, string value)
        {
            return ExchangeServiceFactory.ExecuteWCFMethod(service =>
                {
                    service.SetSetting(name, value);
                    return Unit.Default;
                });
        }

        public IObservable<string> GetSetting(string name)
        {
             return ExchangeServiceFactory.ExecuteWCFMethod(service =>
                 {
                     return service.GetSetting(name);
                 });
        }

        /// <summary>
        /// Yields true only when the service both found the sender and reports Outlook sending as
        /// enabled.
        /// </summary>
        private IObservable<bool> CanSendProtected(string email)
        {
            return ExchangeServiceFactory.ExecuteWCFMethod(service =>
                {
                    bool found;
                    bool outlookSendEnabled;
                    bool outlookMSEnabled;
                    service.GetSenderAbilities(
                        email,
                        out found,
                        out outlookSendEnabled,
                        out outlookMSEnabled);
                    return found && outlookSendEnabled;
                });
        }

        /// <summary>
        /// Registers the document, then starts its upload by mail ID and returns the file ID that
        /// CreateDocument produced. UploadAttachment then waits for the callback that matches the
        /// same mail ID.
        /// </summary>
        private IObservable<string> CreateDocumentAndUpload(string fileName, string filePath, string wdxUser, IWDMailItem wdMailItem)
        {
            return ExchangeServiceFactory.ExecuteWCFMethod(service =>
            {
                var mailID = wdMailItem.Item.EntryID;
                var fileID = "";

                int watermark = 1;
                int securedTransferState = 0;
                long expirationTimeMillis = 10000000L;
                // CreateDocument takes a string array, so the recipient list is copied into an
                // array sized to the list's count.
                var recipients = new string[wdMailItem.RecipientList.Count];
                wdMailItem.RecipientList.CopyTo(recipients, 0);
                service.CreateDocument(
                    mailID, wdxUser,
                    watermark,
                    expirationTimeMillis,
                    recipients,
                    fileName,
                    filePath,
                    securedTransferState,
                    out fileID);
                service.StartUpload(mailID);
                return fileID;
            });
        }
    }
}
