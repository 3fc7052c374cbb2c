/*
 * Extends IUploadInfo with a byte buffer, the document's name and GUID, a device type, and a
 * SendMail flag with a mail subject and body.
 */
using System;

namespace WELSAVO.Interfaces
{
    public interface IUpdateExchangeInfo : IUploadInfo
    {
        byte[] Buffer { get; set; }
        string DocumentName { get; set; }
        string DocumentGuid { get; set; }
        DeviceType DeviceType { get; set; }
        bool SendMail { get; set; }
        string MailSubject { get; set; }
        string MailBody { get; set; }
    }

}
