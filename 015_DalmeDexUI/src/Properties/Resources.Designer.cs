namespace DalmeDex.UI.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DalmeDex.UI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap accounts {
            get {
                object obj = ResourceManager.GetObject("accounts", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap accounts_on {
            get {
                object obj = ResourceManager.GetObject("accounts_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap accounts_over {
            get {
                object obj = ResourceManager.GetObject("accounts_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to After conversion before submit.
        /// </summary>
        internal static string AfterConversionBeforeSubmitText {
            get {
                return ResourceManager.GetString("AfterConversionBeforeSubmitText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This account is already signed in..
        /// </summary>
        internal static string AlreadyAuthenticatedText {
            get {
                return ResourceManager.GetString("AlreadyAuthenticatedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Already exists.
        /// </summary>
        internal static string AlreadyExistsText {
            get {
                return ResourceManager.GetString("AlreadyExistsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Already uploading one of files.
        /// </summary>
        internal static string AlreadyUploadingOneOfFiles {
            get {
                return ResourceManager.GetString("AlreadyUploadingOneOfFiles", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap AnimatedProgress25x25 {
            get {
                object obj = ResourceManager.GetObject("AnimatedProgress25x25", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The connection to the server was restored..
        /// </summary>
        internal static string BalloonConnectionEstablishedText {
            get {
                return ResourceManager.GetString("BalloonConnectionEstablishedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The connection to the server was lost..
        /// </summary>
        internal static string BalloonConnectionLostText {
            get {
                return ResourceManager.GetString("BalloonConnectionLostText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file was copied to the workspace '{0}'..
        /// </summary>
        internal static string BalloonFileCopiedText {
            get {
                return ResourceManager.GetString("BalloonFileCopiedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file was moved to the workspace '{0}'..
        /// </summary>
        internal static string BalloonFileSyncedText {
            get {
                return ResourceManager.GetString("BalloonFileSyncedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your workspaces are synced..
        /// </summary>
        internal static string BalloonInitialSyncFinishedText {
            get {
                return ResourceManager.GetString("BalloonInitialSyncFinishedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DalmeDex is syncing your workspaces..
        /// </summary>
        internal static string BalloonInitialSyncStartedText {
            get {
                return ResourceManager.GetString("BalloonInitialSyncStartedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The link to '{0}' was copied to the clipboard..
        /// </summary>
        internal static string BalloonLinkCopiedText {
            get {
                return ResourceManager.GetString("BalloonLinkCopiedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New workspaces are available. Click here to choose which to sync..
        /// </summary>
        internal static string BalloonNewWorkspacesText {
            get {
                return ResourceManager.GetString("BalloonNewWorkspacesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The folder was copied to a new workspace..
        /// </summary>
        internal static string BalloonNewWSCopiedText {
            get {
                return ResourceManager.GetString("BalloonNewWSCopiedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The folder was moved to a new workspace..
        /// </summary>
        internal static string BalloonNewWSCreatedText {
            get {
                return ResourceManager.GetString("BalloonNewWSCreatedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only {0} of {1} items were copied to the new workspace..
        /// </summary>
        internal static string BalloonNewWSPartialCopiedText {
            get {
                return ResourceManager.GetString("BalloonNewWSPartialCopiedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The protected PDF file '{0}' is issued to {1}..
        /// </summary>
        internal static string BalloonPDFText {
            get {
                return ResourceManager.GetString("BalloonPDFText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The session of {0} has ended. Click here to sign in again..
        /// </summary>
        internal static string BalloonSessionLostText {
            get {
                return ResourceManager.GetString("BalloonSessionLostText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are signed in as {0}..
        /// </summary>
        internal static string BalloonSignedInText {
            get {
                return ResourceManager.GetString("BalloonSignedInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click here to sign in to DalmeDex..
        /// </summary>
        internal static string BalloonSilentSignInText {
            get {
                return ResourceManager.GetString("BalloonSilentSignInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DalmeDex was upgraded..
        /// </summary>
        internal static string BalloonSoftwareUpgradedText {
            get {
                return ResourceManager.GetString("BalloonSoftwareUpgradedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Some items could not be synced. Click here for details..
        /// </summary>
        internal static string BalloonSyncErrorsText {
            get {
                return ResourceManager.GetString("BalloonSyncErrorsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your workspaces are being synced..
        /// </summary>
        internal static string BalloonWorkspacesSyncingText {
            get {
                return ResourceManager.GetString("BalloonWorkspacesSyncingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The workspace '{0}' was removed from your computer. Click here to sync it again..
        /// </summary>
        internal static string BalloonWSLocalDeleteText {
            get {
                return ResourceManager.GetString("BalloonWSLocalDeleteText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bandwidth configure.
        /// </summary>
        internal static string BandwidthConfigureTitle {
            get {
                return ResourceManager.GetString("BandwidthConfigureTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KB/s.
        /// </summary>
        internal static string BandwidthRateUnits {
            get {
                return ResourceManager.GetString("BandwidthRateUnits", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap bullet_off {
            get {
                object obj = ResourceManager.GetObject("bullet_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bullet_on {
            get {
                object obj = ResourceManager.GetObject("bullet_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply.
        /// </summary>
        internal static string ButtonApplyText {
            get {
                return ResourceManager.GetString("ButtonApplyText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Back.
        /// </summary>
        internal static string ButtonBackText {
            get {
                return ResourceManager.GetString("ButtonBackText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        internal static string ButtonCancelText {
            get {
                return ResourceManager.GetString("ButtonCancelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear all.
        /// </summary>
        internal static string ButtonClearAllText {
            get {
                return ResourceManager.GetString("ButtonClearAllText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        internal static string ButtonCloseText {
            get {
                return ResourceManager.GetString("ButtonCloseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Done.
        /// </summary>
        internal static string ButtonDoneText {
            get {
                return ResourceManager.GetString("ButtonDoneText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Finish.
        /// </summary>
        internal static string ButtonFinishText {
            get {
                return ResourceManager.GetString("ButtonFinishText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next.
        /// </summary>
        internal static string ButtonNextText {
            get {
                return ResourceManager.GetString("ButtonNextText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        internal static string ButtonNoText {
            get {
                return ResourceManager.GetString("ButtonNoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        internal static string ButtonOkText {
            get {
                return ResourceManager.GetString("ButtonOkText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        internal static string ButtonRemoveText {
            get {
                return ResourceManager.GetString("ButtonRemoveText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Review.
        /// </summary>
        internal static string ButtonReviewText {
            get {
                return ResourceManager.GetString("ButtonReviewText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        internal static string ButtonSaveText {
            get {
                return ResourceManager.GetString("ButtonSaveText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send.
        /// </summary>
        internal static string ButtonSendText {
            get {
                return ResourceManager.GetString("ButtonSendText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set default disabled.
        /// </summary>
        internal static string ButtonSetDefaultDisabledText {
            get {
                return ResourceManager.GetString("ButtonSetDefaultDisabledText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set default.
        /// </summary>
        internal static string ButtonSetDefaultText {
            get {
                return ResourceManager.GetString("ButtonSetDefaultText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share.
        /// </summary>
        internal static string ButtonShareText {
            get {
                return ResourceManager.GetString("ButtonShareText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in.
        /// </summary>
        internal static string ButtonSignInText {
            get {
                return ResourceManager.GetString("ButtonSignInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign out.
        /// </summary>
        internal static string ButtonSignOutText {
            get {
                return ResourceManager.GetString("ButtonSignOutText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skip.
        /// </summary>
        internal static string ButtonSkipText {
            get {
                return ResourceManager.GetString("ButtonSkipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start syncing.
        /// </summary>
        internal static string ButtonStartSyncingText {
            get {
                return ResourceManager.GetString("ButtonStartSyncingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload.
        /// </summary>
        internal static string ButtonUploadText {
            get {
                return ResourceManager.GetString("ButtonUploadText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        internal static string ButtonYesText {
            get {
                return ResourceManager.GetString("ButtonYesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Canceled.
        /// </summary>
        internal static string CanceledText {
            get {
                return ResourceManager.GetString("CanceledText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please close the documents open from your sync folder and try again..
        /// </summary>
        internal static string CloseDocumentsBeforeSignOutText {
            get {
                return ResourceManager.GetString("CloseDocumentsBeforeSignOutText", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap collapse_arrow {
            get {
                object obj = ResourceManager.GetObject("collapse_arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error type.
        /// </summary>
        internal static string ColumnHeaderTextErrorType {
            get {
                return ResourceManager.GetString("ColumnHeaderTextErrorType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File name.
        /// </summary>
        internal static string ColumnHeaderTextFileName {
            get {
                return ResourceManager.GetString("ColumnHeaderTextFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File size.
        /// </summary>
        internal static string ColumnHeaderTextFileSize {
            get {
                return ResourceManager.GetString("ColumnHeaderTextFileSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File status.
        /// </summary>
        internal static string ColumnHeaderTextFileStatus {
            get {
                return ResourceManager.GetString("ColumnHeaderTextFileStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suggested solution.
        /// </summary>
        internal static string ColumnHeaderTextSuggestedSolution {
            get {
                return ResourceManager.GetString("ColumnHeaderTextSuggestedSolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Workspace.
        /// </summary>
        internal static string ColumnHeaderTextWorkspace {
            get {
                return ResourceManager.GetString("ColumnHeaderTextWorkspace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DalmeDex.
        /// </summary>
        internal static string CompanyName {
            get {
                return ResourceManager.GetString("CompanyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Completed.
        /// </summary>
        internal static string CompletedText {
            get {
                return ResourceManager.GetString("CompletedText", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon ConfCombined {
            get {
                object obj = ResourceManager.GetObject("ConfCombined", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact support.
        /// </summary>
        internal static string ContactSupportText {
            get {
                return ResourceManager.GetString("ContactSupportText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conversion failed.
        /// </summary>
        internal static string ConversionFailedText {
            get {
                return ResourceManager.GetString("ConversionFailedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Converting.
        /// </summary>
        internal static string ConvertingText {
            get {
                return ResourceManager.GetString("ConvertingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy and share workspace dialog.
        /// </summary>
        internal static string CopyAndShareWorkspaceDialogTitle {
            get {
                return ResourceManager.GetString("CopyAndShareWorkspaceDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy workspace sync sharing succeeded.
        /// </summary>
        internal static string CopyWorkspaceSyncSharingSucceededText {
            get {
                return ResourceManager.GetString("CopyWorkspaceSyncSharingSucceededText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DalmeDex notification.
        /// </summary>
        internal static string DalmeDexNotificationText {
            get {
                return ResourceManager.GetString("DalmeDexNotificationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DalmeDex settings.
        /// </summary>
        internal static string DalmeDexSettingsText {
            get {
                return ResourceManager.GetString("DalmeDexSettingsText", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap darkpixel {
            get {
                object obj = ResourceManager.GetObject("darkpixel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The local database was damaged and has been recreated. Please sign in again..
        /// </summary>
        internal static string DBErrorText {
            get {
                return ResourceManager.GetString("DBErrorText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} sent you a file.
        /// </summary>
        internal static string DefaultSubjectText {
            get {
                return ResourceManager.GetString("DefaultSubjectText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download limit.
        /// </summary>
        internal static string DownloadLimitText {
            get {
                return ResourceManager.GetString("DownloadLimitText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (empty workspace).
        /// </summary>
        internal static string EmptyWorkspaceText {
            get {
                return ResourceManager.GetString("EmptyWorkspaceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable old pdf plugin.
        /// </summary>
        internal static string EnableOldPdfPluginText {
            get {
                return ResourceManager.GetString("EnableOldPdfPluginText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter file size error.
        /// </summary>
        internal static string EnterFileSizeErrorMessage {
            get {
                return ResourceManager.GetString("EnterFileSizeErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter your password..
        /// </summary>
        internal static string EnterPasswordText {
            get {
                return ResourceManager.GetString("EnterPasswordText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter the server address..
        /// </summary>
        internal static string EnterServerText {
            get {
                return ResourceManager.GetString("EnterServerText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string ErrorText {
            get {
                return ResourceManager.GetString("ErrorText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file '{0}' could not be sent..
        /// </summary>
        internal static string ExchangeSendErrorText {
            get {
                return ResourceManager.GetString("ExchangeSendErrorText", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap expand_arrow {
            get {
                object obj = ResourceManager.GetObject("expand_arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expiration date option never.
        /// </summary>
        internal static string ExpirationDateOptionNever {
            get {
                return ResourceManager.GetString("ExpirationDateOptionNever", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expiration date option one month.
        /// </summary>
        internal static string ExpirationDateOptionOneMonth {
            get {
                return ResourceManager.GetString("ExpirationDateOptionOneMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expiration date option one week.
        /// </summary>
        internal static string ExpirationDateOptionOneWeek {
            get {
                return ResourceManager.GetString("ExpirationDateOptionOneWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expiration date option one year.
        /// </summary>
        internal static string ExpirationDateOptionOneYear {
            get {
                return ResourceManager.GetString("ExpirationDateOptionOneYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expiration date option specific date.
        /// </summary>
        internal static string ExpirationDateOptionSpecificDate {
            get {
                return ResourceManager.GetString("ExpirationDateOptionSpecificDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add account.
        /// </summary>
        internal static string FieldAddAccountText {
            get {
                return ResourceManager.GetString("FieldAddAccountText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Address.
        /// </summary>
        internal static string FieldAddressText {
            get {
                return ResourceManager.GetString("FieldAddressText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allow real time display of logs.
        /// </summary>
        internal static string FieldAllowRealTimeDisplayOfLogsText {
            get {
                return ResourceManager.GetString("FieldAllowRealTimeDisplayOfLogsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ask before sending.
        /// </summary>
        internal static string FieldAskBeforeSendingText {
            get {
                return ResourceManager.GetString("FieldAskBeforeSendingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authenticated process complete.
        /// </summary>
        internal static string FieldAuthenticatedProcessCompleteText {
            get {
                return ResourceManager.GetString("FieldAuthenticatedProcessCompleteText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authentication message sent.
        /// </summary>
        internal static string FieldAuthenticationMessageSentText {
            get {
                return ResourceManager.GetString("FieldAuthenticationMessageSentText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy paste.
        /// </summary>
        internal static string FieldChbCopyPasteText {
            get {
                return ResourceManager.GetString("FieldChbCopyPasteText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        internal static string FieldChbEditText {
            get {
                return ResourceManager.GetString("FieldChbEditText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print.
        /// </summary>
        internal static string FieldChbPrintText {
            get {
                return ResourceManager.GetString("FieldChbPrintText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Programmatic access.
        /// </summary>
        internal static string FieldChbProgrammaticAccessText {
            get {
                return ResourceManager.GetString("FieldChbProgrammaticAccessText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spotlight.
        /// </summary>
        internal static string FieldChbSpotlightText {
            get {
                return ResourceManager.GetString("FieldChbSpotlightText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View.
        /// </summary>
        internal static string FieldChbViewText {
            get {
                return ResourceManager.GetString("FieldChbViewText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check yout inbox.
        /// </summary>
        internal static string FieldCheckYoutInboxText {
            get {
                return ResourceManager.GetString("FieldCheckYoutInboxText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click finish close.
        /// </summary>
        internal static string FieldClickFinishCloseText {
            get {
                return ResourceManager.GetString("FieldClickFinishCloseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click next to continue.
        /// </summary>
        internal static string FieldClickNextToContinueText {
            get {
                return ResourceManager.GetString("FieldClickNextToContinueText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configure proxy.
        /// </summary>
        internal static string FieldConfigureProxyTilte {
            get {
                return ResourceManager.GetString("FieldConfigureProxyTilte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom.
        /// </summary>
        internal static string FieldCustomText {
            get {
                return ResourceManager.GetString("FieldCustomText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DalmeDex accounts.
        /// </summary>
        internal static string FieldDalmeDexAccountsText {
            get {
                return ResourceManager.GetString("FieldDalmeDexAccountsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DalmeDex file details.
        /// </summary>
        internal static string FieldDalmeDexFileDetailsText {
            get {
                return ResourceManager.GetString("FieldDalmeDexFileDetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DalmeDex folder details.
        /// </summary>
        internal static string FieldDalmeDexFolderDetailsText {
            get {
                return ResourceManager.GetString("FieldDalmeDexFolderDetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DalmeDex log level control.
        /// </summary>
        internal static string FieldDalmeDexLogLevelControlText {
            get {
                return ResourceManager.GetString("FieldDalmeDexLogLevelControlText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DalmeDex sync status.
        /// </summary>
        internal static string FieldDalmeDexSyncStatusText {
            get {
                return ResourceManager.GetString("FieldDalmeDexSyncStatusText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DalmeDex workspace details.
        /// </summary>
        internal static string FieldDalmeDexWorkspaceDetailsText {
            get {
                return ResourceManager.GetString("FieldDalmeDexWorkspaceDetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last modified: {0}.
        /// </summary>
        internal static string FieldDetailsLastModifiedText {
            get {
                return ResourceManager.GetString("FieldDetailsLastModifiedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Workspace: {0}.
        /// </summary>
        internal static string FieldDetailsWorkspaceText {
            get {
                return ResourceManager.GetString("FieldDetailsWorkspaceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Didnt get it.
        /// </summary>
        internal static string FieldDidntGetItText {
            get {
                return ResourceManager.GetString("FieldDidntGetItText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document access expires.
        /// </summary>
        internal static string FieldDocumentAccessExpiresText {
            get {
                return ResourceManager.GetString("FieldDocumentAccessExpiresText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protected.
        /// </summary>
        internal static string FieldDownloadControlledText {
            get {
                return ResourceManager.GetString("FieldDownloadControlledText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} files are waiting to download.
        /// </summary>
        internal static string FieldDownloadControlPluralFormText {
            get {
                return ResourceManager.GetString("FieldDownloadControlPluralFormText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 file is waiting to download.
        /// </summary>
        internal static string FieldDownloadControlText {
            get {
                return ResourceManager.GetString("FieldDownloadControlText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Original.
        /// </summary>
        internal static string FieldDownloadOriginalText {
            get {
                return ResourceManager.GetString("FieldDownloadOriginalText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download status.
        /// </summary>
        internal static string FieldDownloadStatusCaption {
            get {
                return ResourceManager.GetString("FieldDownloadStatusCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download.
        /// </summary>
        internal static string FieldDownloadText {
            get {
                return ResourceManager.GetString("FieldDownloadText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email:.
        /// </summary>
        internal static string FieldEmailText {
            get {
                return ResourceManager.GetString("FieldEmailText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable outlook plugin.
        /// </summary>
        internal static string FieldEnableOutlookPluginText {
            get {
                return ResourceManager.GetString("FieldEnableOutlookPluginText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable wirm.
        /// </summary>
        internal static string FieldEnableWirmText {
            get {
                return ResourceManager.GetString("FieldEnableWirmText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Everyone.
        /// </summary>
        internal static string FieldEveryoneText {
            get {
                return ResourceManager.GetString("FieldEveryoneText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External recipients.
        /// </summary>
        internal static string FieldExternalRecipientsText {
            get {
                return ResourceManager.GetString("FieldExternalRecipientsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File size above.
        /// </summary>
        internal static string FieldFileSizeAboveText {
            get {
                return ResourceManager.GetString("FieldFileSizeAboveText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder is synced.
        /// </summary>
        internal static string FieldFolderIsSyncedText {
            get {
                return ResourceManager.GetString("FieldFolderIsSyncedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Follow instructions in.
        /// </summary>
        internal static string FieldFollowInstructionsInMessage {
            get {
                return ResourceManager.GetString("FieldFollowInstructionsInMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grant file access to.
        /// </summary>
        internal static string FieldGrantFileAccessToText {
            get {
                return ResourceManager.GetString("FieldGrantFileAccessToText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log level control.
        /// </summary>
        internal static string FieldLogLevelControlText {
            get {
                return ResourceManager.GetString("FieldLogLevelControlText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log level normal.
        /// </summary>
        internal static string FieldLogLevelNormalText {
            get {
                return ResourceManager.GetString("FieldLogLevelNormalText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log level verbose.
        /// </summary>
        internal static string FieldLogLevelVerboseText {
            get {
                return ResourceManager.GetString("FieldLogLevelVerboseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make sync account.
        /// </summary>
        internal static string FieldMakeSyncAccountText {
            get {
                return ResourceManager.GetString("FieldMakeSyncAccountText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage recipients permissions.
        /// </summary>
        internal static string FieldManageRecipientsPermissionsText {
            get {
                return ResourceManager.GetString("FieldManageRecipientsPermissionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to My accounts.
        /// </summary>
        internal static string FieldMyAccountsText {
            get {
                return ResourceManager.GetString("FieldMyAccountsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No files waiting for download.
        /// </summary>
        internal static string FieldNoFilesWaitingForDownloadText {
            get {
                return ResourceManager.GetString("FieldNoFilesWaitingForDownloadText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No files waiting for upload.
        /// </summary>
        internal static string FieldNoFilesWaitingForUploadText {
            get {
                return ResourceManager.GetString("FieldNoFilesWaitingForUploadText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Off.
        /// </summary>
        internal static string FieldOffText {
            get {
                return ResourceManager.GetString("FieldOffText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On (PDF only).
        /// </summary>
        internal static string FieldOnPdfOnlyText {
            get {
                return ResourceManager.GetString("FieldOnPdfOnlyText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On.
        /// </summary>
        internal static string FieldOnText {
            get {
                return ResourceManager.GetString("FieldOnText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password:.
        /// </summary>
        internal static string FieldPasswordText {
            get {
                return ResourceManager.GetString("FieldPasswordText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plugin settings.
        /// </summary>
        internal static string FieldPluginSettingsText {
            get {
                return ResourceManager.GetString("FieldPluginSettingsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port.
        /// </summary>
        internal static string FieldPortText {
            get {
                return ResourceManager.GetString("FieldPortText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proxy auto detect.
        /// </summary>
        internal static string FieldProxyAutoDetect {
            get {
                return ResourceManager.GetString("FieldProxyAutoDetect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proxy no configuration.
        /// </summary>
        internal static string FieldProxyNoConfiguration {
            get {
                return ResourceManager.GetString("FieldProxyNoConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proxy requires authentication.
        /// </summary>
        internal static string FieldProxyRequiresAuthenticationText {
            get {
                return ResourceManager.GetString("FieldProxyRequiresAuthenticationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dont use.
        /// </summary>
        internal static string FieldRadioDontUseText {
            get {
                return ResourceManager.GetString("FieldRadioDontUseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Every mail.
        /// </summary>
        internal static string FieldRadioEveryMailText {
            get {
                return ResourceManager.GetString("FieldRadioEveryMailText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to When attachments.
        /// </summary>
        internal static string FieldRadioWhenAttachmentsText {
            get {
                return ResourceManager.GetString("FieldRadioWhenAttachmentsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recipients email domain.
        /// </summary>
        internal static string FieldRecipientsEmailDomainText {
            get {
                return ResourceManager.GetString("FieldRecipientsEmailDomainText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recipients only.
        /// </summary>
        internal static string FieldRecipientsOnlyText {
            get {
                return ResourceManager.GetString("FieldRecipientsOnlyText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to sign in.
        /// </summary>
        internal static string FieldRoomsTextSignInLinkableText {
            get {
                return ResourceManager.GetString("FieldRoomsTextSignInLinkableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the workspaces to sync:.
        /// </summary>
        internal static string FieldSelectWorkspacesText {
            get {
                return ResourceManager.GetString("FieldSelectWorkspacesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server:.
        /// </summary>
        internal static string FieldServerText {
            get {
                return ResourceManager.GetString("FieldServerText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign out.
        /// </summary>
        internal static string FieldSignOutText {
            get {
                return ResourceManager.GetString("FieldSignOutText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync account.
        /// </summary>
        internal static string FieldSyncAccountText {
            get {
                return ResourceManager.GetString("FieldSyncAccountText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync details.
        /// </summary>
        internal static string FieldSyncDetailsText {
            get {
                return ResourceManager.GetString("FieldSyncDetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try again.
        /// </summary>
        internal static string FieldTryAgainText {
            get {
                return ResourceManager.GetString("FieldTryAgainText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsupported perm disable.
        /// </summary>
        internal static string FieldUnsupportedPermDisableText {
            get {
                return ResourceManager.GetString("FieldUnsupportedPermDisableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} files are waiting to upload.
        /// </summary>
        internal static string FieldUploadControlPluralFormText {
            get {
                return ResourceManager.GetString("FieldUploadControlPluralFormText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 file is waiting to upload.
        /// </summary>
        internal static string FieldUploadControlText {
            get {
                return ResourceManager.GetString("FieldUploadControlText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload status.
        /// </summary>
        internal static string FieldUploadStatusCaption {
            get {
                return ResourceManager.GetString("FieldUploadStatusCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use following proxy settings.
        /// </summary>
        internal static string FieldUseFollowingProxySettingsText {
            get {
                return ResourceManager.GetString("FieldUseFollowingProxySettingsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User name:.
        /// </summary>
        internal static string FieldUserNameText {
            get {
                return ResourceManager.GetString("FieldUserNameText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 250.
        /// </summary>
        internal static string FieldUserPermissionsDropDownWidth {
            get {
                return ResourceManager.GetString("FieldUserPermissionsDropDownWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User permissions.
        /// </summary>
        internal static string FieldUserPermissionsText {
            get {
                return ResourceManager.GetString("FieldUserPermissionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Watermark.
        /// </summary>
        internal static string FieldWatermarkText {
            get {
                return ResourceManager.GetString("FieldWatermarkText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What to do with unsup attachments.
        /// </summary>
        internal static string FieldWhatToDoWithUnsupAttachments {
            get {
                return ResourceManager.GetString("FieldWhatToDoWithUnsupAttachments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Work with PDF.
        /// </summary>
        internal static string FieldWorkWithPDFText {
            get {
                return ResourceManager.GetString("FieldWorkWithPDFText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File error.
        /// </summary>
        internal static string FileErrorLabelText {
            get {
                return ResourceManager.GetString("FileErrorLabelText", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap folder {
            get {
                object obj = ResourceManager.GetObject("folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate log buttons description.
        /// </summary>
        internal static string GenerateLogButtonsDescription {
            get {
                return ResourceManager.GetString("GenerateLogButtonsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate log description.
        /// </summary>
        internal static string GenerateLogDescription {
            get {
                return ResourceManager.GetString("GenerateLogDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate log email opened.
        /// </summary>
        internal static string GenerateLogEmailOpened {
            get {
                return ResourceManager.GetString("GenerateLogEmailOpened", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate log header.
        /// </summary>
        internal static string GenerateLogHeader {
            get {
                return ResourceManager.GetString("GenerateLogHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate log progress.
        /// </summary>
        internal static string GenerateLogProgressLabel {
            get {
                return ResourceManager.GetString("GenerateLogProgressLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate log saved.
        /// </summary>
        internal static string GenerateLogSaved {
            get {
                return ResourceManager.GetString("GenerateLogSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate log second desc.
        /// </summary>
        internal static string GenerateLogSecondDesc {
            get {
                return ResourceManager.GetString("GenerateLogSecondDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate log second header.
        /// </summary>
        internal static string GenerateLogSecondHeader {
            get {
                return ResourceManager.GetString("GenerateLogSecondHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate log third header.
        /// </summary>
        internal static string GenerateLogThirdHeader {
            get {
                return ResourceManager.GetString("GenerateLogThirdHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate Log.
        /// </summary>
        internal static string GenerateLogWindow {
            get {
                return ResourceManager.GetString("GenerateLogWindow", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap IconV20x20 {
            get {
                object obj = ResourceManager.GetObject("IconV20x20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap info_icon {
            get {
                object obj = ResourceManager.GetObject("info_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intro 1 header.
        /// </summary>
        internal static string Intro1Header {
            get {
                return ResourceManager.GetString("Intro1Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intro 1.
        /// </summary>
        internal static string Intro1Text {
            get {
                return ResourceManager.GetString("Intro1Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intro 2 header.
        /// </summary>
        internal static string Intro2Header {
            get {
                return ResourceManager.GetString("Intro2Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intro 2.
        /// </summary>
        internal static string Intro2Text {
            get {
                return ResourceManager.GetString("Intro2Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intro 3 header.
        /// </summary>
        internal static string Intro3Header {
            get {
                return ResourceManager.GetString("Intro3Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intro 3.
        /// </summary>
        internal static string Intro3Text {
            get {
                return ResourceManager.GetString("Intro3Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intro 4 header.
        /// </summary>
        internal static string Intro4Header {
            get {
                return ResourceManager.GetString("Intro4Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intro 4.
        /// </summary>
        internal static string Intro4Text {
            get {
                return ResourceManager.GetString("Intro4Text", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap IntroScreenImage1 {
            get {
                object obj = ResourceManager.GetObject("IntroScreenImage1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IntroScreenImage2 {
            get {
                object obj = ResourceManager.GetObject("IntroScreenImage2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IntroScreenImage3 {
            get {
                object obj = ResourceManager.GetObject("IntroScreenImage3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IntroScreenImage4 {
            get {
                object obj = ResourceManager.GetObject("IntroScreenImage4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid email address..
        /// </summary>
        internal static string InvalidEmailText {
            get {
                return ResourceManager.GetString("InvalidEmailText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link about permissions.
        /// </summary>
        internal static string LinkAboutPermissionsText {
            get {
                return ResourceManager.GetString("LinkAboutPermissionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to about:blank.
        /// </summary>
        internal static string LinkAboutUnsupportedFiles {
            get {
                return ResourceManager.GetString("LinkAboutUnsupportedFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading....
        /// </summary>
        internal static string LoadingFoldersText {
            get {
                return ResourceManager.GetString("LoadingFoldersText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced.
        /// </summary>
        internal static string MenuAdvancedText {
            get {
                return ResourceManager.GetString("MenuAdvancedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact support....
        /// </summary>
        internal static string MenuContactSupportText {
            get {
                return ResourceManager.GetString("MenuContactSupportText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit.
        /// </summary>
        internal static string MenuExitText {
            get {
                return ResourceManager.GetString("MenuExitText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate logs....
        /// </summary>
        internal static string MenuGenerateLogsText {
            get {
                return ResourceManager.GetString("MenuGenerateLogsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log level....
        /// </summary>
        internal static string MenuLogLevelText {
            get {
                return ResourceManager.GetString("MenuLogLevelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open sync folder.
        /// </summary>
        internal static string MenuOpenSyncFolderText {
            get {
                return ResourceManager.GetString("MenuOpenSyncFolderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pause sync.
        /// </summary>
        internal static string MenuPauseSyncText {
            get {
                return ResourceManager.GetString("MenuPauseSyncText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preferences....
        /// </summary>
        internal static string MenuPreferencesText {
            get {
                return ResourceManager.GetString("MenuPreferencesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resume sync.
        /// </summary>
        internal static string MenuResumeSyncText {
            get {
                return ResourceManager.GetString("MenuResumeSyncText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign out of rights management....
        /// </summary>
        internal static string MenuRMSSignOutText {
            get {
                return ResourceManager.GetString("MenuRMSSignOutText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in....
        /// </summary>
        internal static string MenuSignInText {
            get {
                return ResourceManager.GetString("MenuSignInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync status.
        /// </summary>
        internal static string MenuSyncStatusText {
            get {
                return ResourceManager.GetString("MenuSyncStatusText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrade now.
        /// </summary>
        internal static string MenuUpgradeText {
            get {
                return ResourceManager.GetString("MenuUpgradeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move and share workspace dialog.
        /// </summary>
        internal static string MoveAndShareWorkspaceDialogTitle {
            get {
                return ResourceManager.GetString("MoveAndShareWorkspaceDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network error.
        /// </summary>
        internal static string NetworkErrorText {
            get {
                return ResourceManager.GetString("NetworkErrorText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;p&gt;No default e-mail program was found. Please save the logs and send them yourself.&lt;/p&gt;.
        /// </summary>
        internal static string NoEmailClientHTML {
            get {
                return ResourceManager.GetString("NoEmailClientHTML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;p&gt;There are no errors for this file.&lt;/p&gt;.
        /// </summary>
        internal static string NoErrorHTMLDetails {
            get {
                return ResourceManager.GetString("NoErrorHTMLDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No internet connection.
        /// </summary>
        internal static string NoInternetConnectionMessage {
            get {
                return ResourceManager.GetString("NoInternetConnectionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No recipients.
        /// </summary>
        internal static string NoRecipientsMessage {
            get {
                return ResourceManager.GetString("NoRecipientsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Office plugin disable.
        /// </summary>
        internal static string OfficePluginDisableText {
            get {
                return ResourceManager.GetString("OfficePluginDisableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Office plugin enable.
        /// </summary>
        internal static string OfficePluginEnableText {
            get {
                return ResourceManager.GetString("OfficePluginEnableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outlook plugin disable.
        /// </summary>
        internal static string OutlookPluginDisableText {
            get {
                return ResourceManager.GetString("OutlookPluginDisableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outlook plugin enable.
        /// </summary>
        internal static string OutlookPluginEnableText {
            get {
                return ResourceManager.GetString("OutlookPluginEnableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pdf plugin disable.
        /// </summary>
        internal static string PdfPluginDisableText {
            get {
                return ResourceManager.GetString("PdfPluginDisableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pdf plugin enable.
        /// </summary>
        internal static string PdfPluginEnableText {
            get {
                return ResourceManager.GetString("PdfPluginEnableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full access.
        /// </summary>
        internal static string PermissionFullAccess {
            get {
                return ResourceManager.GetString("PermissionFullAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spotlight view online.
        /// </summary>
        internal static string PermissionSpotlightView {
            get {
                return ResourceManager.GetString("PermissionSpotlightView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View.
        /// </summary>
        internal static string PermissionView {
            get {
                return ResourceManager.GetString("PermissionView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View and edit.
        /// </summary>
        internal static string PermissionViewEdit {
            get {
                return ResourceManager.GetString("PermissionViewEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View, edit and print.
        /// </summary>
        internal static string PermissionViewEditPrint {
            get {
                return ResourceManager.GetString("PermissionViewEditPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View, edit, print and copy.
        /// </summary>
        internal static string PermissionViewEditPrintCopy {
            get {
                return ResourceManager.GetString("PermissionViewEditPrintCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View online.
        /// </summary>
        internal static string PermissionViewOnline {
            get {
                return ResourceManager.GetString("PermissionViewOnline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View and print.
        /// </summary>
        internal static string PermissionViewPrint {
            get {
                return ResourceManager.GetString("PermissionViewPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View and print online.
        /// </summary>
        internal static string PermissionViewPrintOnline {
            get {
                return ResourceManager.GetString("PermissionViewPrintOnline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preferences save error.
        /// </summary>
        internal static string PreferencesSaveErrorText {
            get {
                return ResourceManager.GetString("PreferencesSaveErrorText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to My Account.
        /// </summary>
        internal static string PreferenceTabHeaderMyAccount {
            get {
                return ResourceManager.GetString("PreferenceTabHeaderMyAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network.
        /// </summary>
        internal static string PreferenceTabHeaderNetwork {
            get {
                return ResourceManager.GetString("PreferenceTabHeaderNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plugins.
        /// </summary>
        internal static string PreferenceTabHeaderPlugins {
            get {
                return ResourceManager.GetString("PreferenceTabHeaderPlugins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Workspaces.
        /// </summary>
        internal static string PreferenceTabHeaderWorkspace {
            get {
                return ResourceManager.GetString("PreferenceTabHeaderWorkspace", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap proxy {
            get {
                object obj = ResourceManager.GetObject("proxy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap proxy_on {
            get {
                object obj = ResourceManager.GetObject("proxy_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap proxy_over {
            get {
                object obj = ResourceManager.GetObject("proxy_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DalmeDex could not reach the server through your proxy. Enter the proxy user name and password..
        /// </summary>
        internal static string ProxyCredentialsDescription {
            get {
                return ResourceManager.GetString("ProxyCredentialsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The proxy did not accept these credentials..
        /// </summary>
        internal static string ProxyCredentialsErrorText {
            get {
                return ResourceManager.GetString("ProxyCredentialsErrorText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proxy authentication.
        /// </summary>
        internal static string ProxyCredentialsTitle {
            get {
                return ResourceManager.GetString("ProxyCredentialsTitle", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Q_mark {
            get {
                object obj = ResourceManager.GetObject("Q_mark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Q_mark_hover {
            get {
                object obj = ResourceManager.GetObject("Q_mark_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restart plugins message body.
        /// </summary>
        internal static string RestartPluginsMessageBody {
            get {
                return ResourceManager.GetString("RestartPluginsMessageBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restart required message header.
        /// </summary>
        internal static string RestartRequiredMessageHeader {
            get {
                return ResourceManager.GetString("RestartRequiredMessageHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieving workspaces.
        /// </summary>
        internal static string RetrievingWorkspacesText {
            get {
                return ResourceManager.GetString("RetrievingWorkspacesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMS error.
        /// </summary>
        internal static string RMSErrorText {
            get {
                return ResourceManager.GetString("RMSErrorText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign out.
        /// </summary>
        internal static string RMSSignOutButton {
            get {
                return ResourceManager.GetString("RMSSignOutButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMS sign out desc.
        /// </summary>
        internal static string RMSSignOutDesc {
            get {
                return ResourceManager.GetString("RMSSignOutDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMS sign out header.
        /// </summary>
        internal static string RMSSignOutHeader {
            get {
                return ResourceManager.GetString("RMSSignOutHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMS sign out success.
        /// </summary>
        internal static string RMSSignOutSuccess {
            get {
                return ResourceManager.GetString("RMSSignOutSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMS sign out.
        /// </summary>
        internal static string RMSSignOutTitle {
            get {
                return ResourceManager.GetString("RMSSignOutTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMS sign out validation error.
        /// </summary>
        internal static string RMSSignOutValidationError {
            get {
                return ResourceManager.GetString("RMSSignOutValidationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subdomain separation about version.
        /// </summary>
        internal static string SDSeparationAboutVersion {
            get {
                return ResourceManager.GetString("SDSeparationAboutVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subdomain separation active account.
        /// </summary>
        internal static string SDSeparationActiveAccountLabel {
            get {
                return ResourceManager.GetString("SDSeparationActiveAccountLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subdomain separation bottom tip.
        /// </summary>
        internal static string SDSeparationBottomTipText {
            get {
                return ResourceManager.GetString("SDSeparationBottomTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subdomain separation description.
        /// </summary>
        internal static string SDSeparationDescriptionText {
            get {
                return ResourceManager.GetString("SDSeparationDescriptionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subdomain separation description.
        /// </summary>
        internal static string SDSeparationDescriptionTitle {
            get {
                return ResourceManager.GetString("SDSeparationDescriptionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subdomain separation email follow instructions.
        /// </summary>
        internal static string SDSeparationEmailFollowInstructions {
            get {
                return ResourceManager.GetString("SDSeparationEmailFollowInstructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subdomain separation email verified.
        /// </summary>
        internal static string SDSeparationEmailVerified {
            get {
                return ResourceManager.GetString("SDSeparationEmailVerified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subdomain separation email verified description.
        /// </summary>
        internal static string SDSeparationEmailVerifiedDescription {
            get {
                return ResourceManager.GetString("SDSeparationEmailVerifiedDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subdomain separation email was sent to.
        /// </summary>
        internal static string SDSeparationEmailWasSentTo {
            get {
                return ResourceManager.GetString("SDSeparationEmailWasSentTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select one option.
        /// </summary>
        internal static string SelectOneOptionText {
            get {
                return ResourceManager.GetString("SelectOneOptionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Would you like to choose the workspaces to sync now?.
        /// </summary>
        internal static string SelectWorkspacesNowText {
            get {
                return ResourceManager.GetString("SelectWorkspacesNowText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send file.
        /// </summary>
        internal static string SendFileTitleText {
            get {
                return ResourceManager.GetString("SendFileTitleText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending file.
        /// </summary>
        internal static string SendingFileMessage {
            get {
                return ResourceManager.GetString("SendingFileMessage", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap settings {
            get {
                object obj = ResourceManager.GetObject("settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap settings_on {
            get {
                object obj = ResourceManager.GetObject("settings_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap settings_over {
            get {
                object obj = ResourceManager.GetObject("settings_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add members:.
        /// </summary>
        internal static string ShareWorkspaceAddMembersText {
            get {
                return ResourceManager.GetString("ShareWorkspaceAddMembersText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace all recipients exist.
        /// </summary>
        internal static string ShareWorkspaceAllRecipientsExist {
            get {
                return ResourceManager.GetString("ShareWorkspaceAllRecipientsExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace copy error.
        /// </summary>
        internal static string ShareWorkspaceCopyErrorMessageText {
            get {
                return ResourceManager.GetString("ShareWorkspaceCopyErrorMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace copyin sharing in process.
        /// </summary>
        internal static string ShareWorkspaceCopyinSharingInProcessText {
            get {
                return ResourceManager.GetString("ShareWorkspaceCopyinSharingInProcessText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The workspace '{0}' could not be created..
        /// </summary>
        internal static string ShareWorkspaceCreateErrorMessageText {
            get {
                return ResourceManager.GetString("ShareWorkspaceCreateErrorMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace default enter emails.
        /// </summary>
        internal static string ShareWorkspaceDefaultEnterEmailsText {
            get {
                return ResourceManager.GetString("ShareWorkspaceDefaultEnterEmailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace dialog.
        /// </summary>
        internal static string ShareWorkspaceDialogTitle {
            get {
                return ResourceManager.GetString("ShareWorkspaceDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace error msg.
        /// </summary>
        internal static string ShareWorkspaceErrorMsgTitleText {
            get {
                return ResourceManager.GetString("ShareWorkspaceErrorMsgTitleText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace general error msg.
        /// </summary>
        internal static string ShareWorkspaceGeneralErrorMsgText {
            get {
                return ResourceManager.GetString("ShareWorkspaceGeneralErrorMsgText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share the workspace '{0}'.
        /// </summary>
        internal static string ShareWorkspaceHeader {
            get {
                return ResourceManager.GetString("ShareWorkspaceHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace inside root contributors help.
        /// </summary>
        internal static string ShareWorkspaceInsideRootContributorsHelpText {
            get {
                return ResourceManager.GetString("ShareWorkspaceInsideRootContributorsHelpText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace inside root visitors help.
        /// </summary>
        internal static string ShareWorkspaceInsideRootVisitorsHelpText {
            get {
                return ResourceManager.GetString("ShareWorkspaceInsideRootVisitorsHelpText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace move and share while sync paused.
        /// </summary>
        internal static string ShareWorkspaceMoveAndShareWhileSyncPausedText {
            get {
                return ResourceManager.GetString("ShareWorkspaceMoveAndShareWhileSyncPausedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace move folder error.
        /// </summary>
        internal static string ShareWorkspaceMoveFolderErrorMessageText {
            get {
                return ResourceManager.GetString("ShareWorkspaceMoveFolderErrorMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace offline error.
        /// </summary>
        internal static string ShareWorkspaceOfflineErrorMessageText {
            get {
                return ResourceManager.GetString("ShareWorkspaceOfflineErrorMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace outside root contributors help.
        /// </summary>
        internal static string ShareWorkspaceOutsideRootContributorsHelpText {
            get {
                return ResourceManager.GetString("ShareWorkspaceOutsideRootContributorsHelpText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace outside root visitors help.
        /// </summary>
        internal static string ShareWorkspaceOutsideRootVisitorsHelpText {
            get {
                return ResourceManager.GetString("ShareWorkspaceOutsideRootVisitorsHelpText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only {0} of {1} files were copied to the workspace..
        /// </summary>
        internal static string ShareWorkspacePartialSuccessMessageText {
            get {
                return ResourceManager.GetString("ShareWorkspacePartialSuccessMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personal message:.
        /// </summary>
        internal static string ShareWorkspacePersonalMessageText {
            get {
                return ResourceManager.GetString("ShareWorkspacePersonalMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace share error.
        /// </summary>
        internal static string ShareWorkspaceShareErrorMessageText {
            get {
                return ResourceManager.GetString("ShareWorkspaceShareErrorMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace sharing in process.
        /// </summary>
        internal static string ShareWorkspaceSharingInProcessText {
            get {
                return ResourceManager.GetString("ShareWorkspaceSharingInProcessText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace sharing succeeded.
        /// </summary>
        internal static string ShareWorkspaceSharingSucceededText {
            get {
                return ResourceManager.GetString("ShareWorkspaceSharingSucceededText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace single recipient exists.
        /// </summary>
        internal static string ShareWorkspaceSingleRecipientExists {
            get {
                return ResourceManager.GetString("ShareWorkspaceSingleRecipientExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace some recipients exist.
        /// </summary>
        internal static string ShareWorkspaceSomeRecipientsExist {
            get {
                return ResourceManager.GetString("ShareWorkspaceSomeRecipientsExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace sync and share additional.
        /// </summary>
        internal static string ShareWorkspaceSyncAndShareAdditionalMessageText {
            get {
                return ResourceManager.GetString("ShareWorkspaceSyncAndShareAdditionalMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace syncing sharing in process.
        /// </summary>
        internal static string ShareWorkspaceSyncingSharingInProcessText {
            get {
                return ResourceManager.GetString("ShareWorkspaceSyncingSharingInProcessText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share workspace sync sharing succeeded.
        /// </summary>
        internal static string ShareWorkspaceSyncSharingSucceededText {
            get {
                return ResourceManager.GetString("ShareWorkspaceSyncSharingSucceededText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add a DalmeDex account.
        /// </summary>
        internal static string SignInAddAccountHeader {
            get {
                return ResourceManager.GetString("SignInAddAccountHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in failed. Please try again..
        /// </summary>
        internal static string SignInFailedText {
            get {
                return ResourceManager.GetString("SignInFailedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This account may not sign in now. Please contact your administrator..
        /// </summary>
        internal static string SignInForbiddenText {
            get {
                return ResourceManager.GetString("SignInForbiddenText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Signing out, please wait....
        /// </summary>
        internal static string SigningOutText {
            get {
                return ResourceManager.GetString("SigningOutText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in to your DalmeDex account.
        /// </summary>
        internal static string SignInHeader {
            get {
                return ResourceManager.GetString("SignInHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please sign in to continue..
        /// </summary>
        internal static string SignInToContinue {
            get {
                return ResourceManager.GetString("SignInToContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in to DalmeDex.
        /// </summary>
        internal static string SignInWindowTitle {
            get {
                return ResourceManager.GetString("SignInWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign out failed. Please try again..
        /// </summary>
        internal static string SignOutFailedText {
            get {
                return ResourceManager.GetString("SignOutFailedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simple share box.
        /// </summary>
        internal static string SimpleShareBoxText {
            get {
                return ResourceManager.GetString("SimpleShareBoxText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed.
        /// </summary>
        internal static string StatusFailedText {
            get {
                return ResourceManager.GetString("StatusFailedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In progress.
        /// </summary>
        internal static string StatusInProgressText {
            get {
                return ResourceManager.GetString("StatusInProgressText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pending.
        /// </summary>
        internal static string StatusPendingText {
            get {
                return ResourceManager.GetString("StatusPendingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please choose your account in the account selection window first..
        /// </summary>
        internal static string SubdomainSelectionInProgressText {
            get {
                return ResourceManager.GetString("SubdomainSelectionInProgressText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subject:.
        /// </summary>
        internal static string SubjectLabelText {
            get {
                return ResourceManager.GetString("SubjectLabelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switching accounts failed. Please try again..
        /// </summary>
        internal static string SwitchAccountsFailedText {
            get {
                return ResourceManager.GetString("SwitchAccountsFailedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The sync account was switched..
        /// </summary>
        internal static string SwitchAccountsSucceededText {
            get {
                return ResourceManager.GetString("SwitchAccountsSucceededText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switching accounts, please wait....
        /// </summary>
        internal static string SwitchingAccountsText {
            get {
                return ResourceManager.GetString("SwitchingAccountsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This workspace is already synced.
        /// </summary>
        internal static string SyncedWorkspaceChildText {
            get {
                return ResourceManager.GetString("SyncedWorkspaceChildText", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap syncing_icon {
            get {
                object obj = ResourceManager.GetObject("syncing_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap syncing_icon1 {
            get {
                object obj = ResourceManager.GetObject("syncing_icon1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap syncing_icon2 {
            get {
                object obj = ResourceManager.GetObject("syncing_icon2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap syncing_icon3 {
            get {
                object obj = ResourceManager.GetObject("syncing_icon3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap syncing_icon4 {
            get {
                object obj = ResourceManager.GetObject("syncing_icon4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syncing workspace.
        /// </summary>
        internal static string SyncingWorkspaceText {
            get {
                return ResourceManager.GetString("SyncingWorkspaceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync paused.
        /// </summary>
        internal static string SyncPausedText {
            get {
                return ResourceManager.GetString("SyncPausedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DalmeDex Sync.
        /// </summary>
        internal static string SyncProductName {
            get {
                return ResourceManager.GetString("SyncProductName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To:.
        /// </summary>
        internal static string ToLabelText {
            get {
                return ResourceManager.GetString("ToLabelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DalmeDex - syncing.
        /// </summary>
        internal static string ToolTipInitialSyncText {
            get {
                return ResourceManager.GetString("ToolTipInitialSyncText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DalmeDex - some items could not be synced.
        /// </summary>
        internal static string ToolTipSyncErrorsText {
            get {
                return ResourceManager.GetString("ToolTipSyncErrorsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DalmeDex - downloading {0}, uploading {1}.
        /// </summary>
        internal static string ToolTipTransfersText {
            get {
                return ResourceManager.GetString("ToolTipTransfersText", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Transparent {
            get {
                object obj = ResourceManager.GetObject("Transparent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected error.
        /// </summary>
        internal static string UnexpectedErrorText {
            get {
                return ResourceManager.GetString("UnexpectedErrorText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This file type is not supported..
        /// </summary>
        internal static string UnsupportedFileTypeText {
            get {
                return ResourceManager.GetString("UnsupportedFileTypeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uploading.
        /// </summary>
        internal static string UploadingText {
            get {
                return ResourceManager.GetString("UploadingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload limit.
        /// </summary>
        internal static string UploadLimitText {
            get {
                return ResourceManager.GetString("UploadLimitText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload {0} files to:.
        /// </summary>
        internal static string UploadMultFilesToWorkspaceText {
            get {
                return ResourceManager.GetString("UploadMultFilesToWorkspaceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload '{0}' to:.
        /// </summary>
        internal static string UploadSingleFileToWorkspaceText {
            get {
                return ResourceManager.GetString("UploadSingleFileToWorkspaceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file '{0}' was not found in {1}..
        /// </summary>
        internal static string UploadToWorkspace {
            get {
                return ResourceManager.GetString("UploadToWorkspace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload to workspace dialog.
        /// </summary>
        internal static string UploadToWorkspaceDialogTitle {
            get {
                return ResourceManager.GetString("UploadToWorkspaceDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload to workspace explanation.
        /// </summary>
        internal static string UploadToWorkspaceExplanationText {
            get {
                return ResourceManager.GetString("UploadToWorkspaceExplanationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload to workspace no internet files uploaded later plural form.
        /// </summary>
        internal static string UploadToWorkspaceNoInternetFilesUploadedLaterPluralFormText {
            get {
                return ResourceManager.GetString("UploadToWorkspaceNoInternetFilesUploadedLaterPluralFormText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload to workspace no internet files uploaded later singluar form.
        /// </summary>
        internal static string UploadToWorkspaceNoInternetFilesUploadedLaterSingluarFormText {
            get {
                return ResourceManager.GetString("UploadToWorkspaceNoInternetFilesUploadedLaterSingluarFormText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload to workspace notify groups and users.
        /// </summary>
        internal static string UploadToWorkspaceNotifyGroupsAndUsers {
            get {
                return ResourceManager.GetString("UploadToWorkspaceNotifyGroupsAndUsers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload to workspace no workspaces.
        /// </summary>
        internal static string UploadToWorkspaceNoWorkspaces {
            get {
                return ResourceManager.GetString("UploadToWorkspaceNoWorkspaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protected PDF files now open in the DalmeDex viewer..
        /// </summary>
        internal static string WispExplanationText {
            get {
                return ResourceManager.GetString("WispExplanationText", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap workspaces {
            get {
                object obj = ResourceManager.GetObject("workspaces", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap workspaces_on {
            get {
                object obj = ResourceManager.GetObject("workspaces_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap workspaces_over {
            get {
                object obj = ResourceManager.GetObject("workspaces_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The email address or password is incorrect..
        /// </summary>
        internal static string WrongEmailOrPasswordText {
            get {
                return ResourceManager.GetString("WrongEmailOrPasswordText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong proxy settings auth failed.
        /// </summary>
        internal static string WrongProxySettingsAuthFailed {
            get {
                return ResourceManager.GetString("WrongProxySettingsAuthFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong proxy settings auth required.
        /// </summary>
        internal static string WrongProxySettingsAuthRequired {
            get {
                return ResourceManager.GetString("WrongProxySettingsAuthRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong proxy settings server not found.
        /// </summary>
        internal static string WrongProxySettingsServerNotFound {
            get {
                return ResourceManager.GetString("WrongProxySettingsServerNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong proxy settings URI error.
        /// </summary>
        internal static string WrongProxySettingsURIError {
            get {
                return ResourceManager.GetString("WrongProxySettingsURIError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong proxy settings warning message 1.
        /// </summary>
        internal static string WrongProxySettingsWarningMessage1 {
            get {
                return ResourceManager.GetString("WrongProxySettingsWarningMessage1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong proxy settings warning message 2.
        /// </summary>
        internal static string WrongProxySettingsWarningMessage2 {
            get {
                return ResourceManager.GetString("WrongProxySettingsWarningMessage2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Workspace.
        /// </summary>
        internal static string WSSelectionFormWorkspaceColumnText {
            get {
                return ResourceManager.GetString("WSSelectionFormWorkspaceColumnText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contributors.
        /// </summary>
        internal static string WSSelectionRoleContributor {
            get {
                return ResourceManager.GetString("WSSelectionRoleContributor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Role:.
        /// </summary>
        internal static string WSSelectionRolesColumnText {
            get {
                return ResourceManager.GetString("WSSelectionRolesColumnText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visitors.
        /// </summary>
        internal static string WSSelectionRoleVisitor {
            get {
                return ResourceManager.GetString("WSSelectionRoleVisitor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your file is uploading.
        /// </summary>
        internal static string YourFileIsUploadingText {
            get {
                return ResourceManager.GetString("YourFileIsUploadingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your files are uploading.
        /// </summary>
        internal static string YourFilesAreUploadingText {
            get {
                return ResourceManager.GetString("YourFilesAreUploadingText", resourceCulture);
            }
        }
    }
}
