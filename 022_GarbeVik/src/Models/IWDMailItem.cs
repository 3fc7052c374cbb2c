/*
 * Mail wrapper holding a Redemption RDOMail, its conversation id, and settable lists of
 * attachments and recipient strings.
 */
using System.Collections.Generic;
using Redemption;

namespace GarbeVik.Models
{
    public interface IWDMailItem
    {
        string ConversationId { get; }
        RDOMail Item { get; set; }

        IList<IWDAttachment> AttachmentList { get; set; }
        IList<string> RecipientList { get; set; }
    }
}
