/*
 * Pairs a local file path with its upload result and the matching Redemption attachment object.
 */
using Redemption;

namespace GarbeVik.Models
{
    public interface IWDAttachment
    {
        string FilePath { get; set; }
        IWDUploadInfo UploadInfo { get; set; }
        RDOAttachment RDOAttachmentItem { get; set; }
    }
}
