using System;
using Redemption;

namespace GarbeVik.Models
{
    /// <summary>
    /// Represents attachments protecting failures/success states
    /// </summary>
    public class WDAttachment : IWDAttachment
    {
        /// <summary>
        /// DalmeDex File path of attachments
        /// </summary>
        public String FilePath { get; set; }

        /// <summary>
        /// Represents upload metadata attached to WD Attachment
        /// </summary>
        public IWDUploadInfo UploadInfo { get; set; }

        /// <summary>
        /// Attached RDO 'Redemption Data Object' reference.  Useful for saving protected attachments.
        /// </summary>
        public RDOAttachment RDOAttachmentItem { get; set; }

        /// <summary>
        /// Only the attachment is set here. FilePath and UploadInfo stay null until assigned.
        /// </summary>
        public WDAttachment(RDOAttachment attachment) {
            RDOAttachmentItem = attachment;
        }
    }
}
