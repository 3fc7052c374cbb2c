/*
 * Describes a document upload to recipients: id, name, local path, permissions, recipients,
 * distribution lists and ADGroupIds, key, viewers, device type and an email.
 */
using System.Collections.Generic;

namespace WELSAVO.Interfaces
{
    public interface IUploadDocumentInfo : IUploadInfo
    {
        string DocId { get; set; }
        string Name { get; set; }
        string FullLocalPath { get; set; }
        IPermission Permissions { get; set; }
        List<string> Recipients { get; set; }
        /// <summary>
        /// The name DistriutionLists stands as written, and any implementation must match it
        /// exactly.
        /// </summary>
        List<string> DistriutionLists { get; set; }
        List<string> ADGroupIds { get; set; }
        IUploadKey Key { get; set; }
        ForwardTypes WhoCanView { get; set; }
        DeviceType DeviceType { get; set; }
        string MailSubject { get; set; }
        string MailMessage { get; set; }
        bool SendEmail { get; set; }
        string TmpFilePath { get; set; }
    }
}
