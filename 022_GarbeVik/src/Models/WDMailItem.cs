/*
 * Wraps a Redemption RDOMail with settable attachment and recipient lists for the rest of the
 * program.
 */
using Microsoft.Office.Interop.Outlook;
using Redemption;
using System.Collections.Generic;

namespace GarbeVik.Models {
  public class WDMailItem : IWDMailItem {

    public string ConversationId {
      get {
        // The key is the first 44 characters of the index, and an index shorter than that makes
        // Substring throw.
        return Item.ConversationIndex.Substring(0, 44);
      }
    }

    public RDOMail Item { get; set; }
    public IList<IWDAttachment> AttachmentList { get; set; }

    public IList<string> RecipientList { get; set; }

    public WDMailItem(RDOMail rdoMail) {
      Item = rdoMail;
    }
  }
}
