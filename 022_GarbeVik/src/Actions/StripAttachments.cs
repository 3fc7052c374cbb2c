/*
 * Deletes every attachment listed in the mail item's AttachmentList, then saves and returns the
 * mail. For each attachment that is not a large-file attachment, it also removes the folder
 * holding its local file, and everything in that folder with it.
 */
using System.IO;
using System.Linq;
using Unity;
using Redemption;
using GarbeVik.Models;
using GarbeVik.Policies;

namespace GarbeVik.Actions
{
    public class StripAttachments : IStripAttachments
    {
        [Dependency]
        public IFileTypeManager FileTypeManager { get; set; }

        public RDOMail Remove(IWDMailItem wdMailItem)
        {
            wdMailItem.AttachmentList.ToList().ForEach(wdAttachment =>
            {
                // Checked before Delete, which removes the attachment being tested.
                var isLargeFile = FileTypeManager.IsLargeFileAttachment(wdAttachment.RDOAttachmentItem);
                wdAttachment.RDOAttachmentItem.Delete();

                if (!isLargeFile)
                {
                    var parentDir = Path.GetDirectoryName(wdAttachment.FilePath);
                    if (Directory.Exists(parentDir))
                    {
                        Directory.Delete(parentDir, true);
                    }
                }                
            });

            wdMailItem.Item.Save();
            return wdMailItem.Item;
        }
    }
}
