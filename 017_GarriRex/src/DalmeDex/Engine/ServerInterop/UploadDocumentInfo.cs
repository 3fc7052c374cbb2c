/*
 * Property bag describing one upload behind IUploadDocumentInfo: document identity and file paths,
 * permissions, recipients, distribution lists and AD group ids, key, viewing scope, device type
 * and optional mail text. It has no logic, and each property stays null, false or the enum's zero
 * value until set.
 */
using WELSAVO.Interfaces;
using System.Collections.Generic;

namespace DalmeDex.Engine.ServerInterop
{
    public class UploadDocumentInfo : IUploadDocumentInfo
    {
        public string DocId { get; set; }
        public string Name { get; set; }
        public string FullLocalPath { get; set; }
        public IPermission Permissions { get; set; }
        public List<string> Recipients { get; set; }
        public IUploadKey Key { get; set; }
        public ForwardTypes WhoCanView { get; set; }
        public DeviceType DeviceType { get; set; }
        public string MailSubject { get; set; }
        public string MailMessage { get; set; }
        public bool SendEmail { get; set; }
        public List<string> DistriutionLists { get; set; }
        public List<string> ADGroupIds { get; set; }
        public string TmpFilePath { get; set; }
    }
}
