using System.Collections.Generic;
using System.ServiceModel;

namespace ExchangeAPI.Interfaces
{
    /// <summary>
    /// Pipe contract between the Outlook add-in and the engine's Exchange uploads: the add-in
    /// registers a document per attachment of a mail, starts the mail's upload and is told through
    /// the callback when it is done. Address: Consts.OFFICE_ADDIN_PIPE_LOCALHOST + "/" +
    /// Consts.EXCHANGE_SERVICE_SUFFIX.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IExchangeServiceCallback))]
    public interface IExchangeService
    {
        /// <summary>
        /// Registers the calling add-in's callback channel for upload notifications.
        /// </summary>
        [OperationContract]
        void InitializeCallback();

        [OperationContract]
        List<string> GetVerifiedUsers();

        [OperationContract]
        void GetSenderAbilities(string email, out bool found, out bool outlookSendEnabled, out bool outlookMSEnabled);

        /// <summary>
        /// Registers one file of the mail mailId for upload and returns its id; nothing is sent
        /// before StartUpload(mailId).
        /// </summary>
        [OperationContract]
        void CreateDocument(string mailId, string user, int watermark, long expirationMillis, string[] recipients,
            string fileName, string filePath, int securedTransferState, out string fileId);

        [OperationContract]
        void StartUpload(string mailId);

        /// <summary>
        /// isSupportedFileType is "true" or "false".
        /// </summary>
        [OperationContract]
        void GetUploadedFileInfo(string fileId, out long size, out string url, out string viewUrl,
            out string isSupportedFileType, out bool downloadEnabled, out string serverGuid);

        [OperationContract]
        void SetSetting(string name, string value);

        [OperationContract]
        string GetSetting(string name);
    }

    public interface IExchangeServiceCallback
    {
        /// <summary>
        /// All files of the mail were uploaded.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UploadCompleted(string mailId);

        [OperationContract(IsOneWay = true)]
        void UploadError(string mailId, string fileId);
    }
}
