using Redemption;
using GarbeVik.Models;

namespace GarbeVik.Actions
{
    /// <summary>
    /// Removes the uploaded attachments from the message.
    /// </summary>
    public interface IStripAttachments
    {
        RDOMail Remove(IWDMailItem wdMailItem);
    }
}
