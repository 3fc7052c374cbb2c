using System;
using GarbeVik.Models;

namespace GarbeVik.Actions
{
    /// <summary>
    /// Fills the mail item with the SMTP addresses of all its recipients.
    /// </summary>
    public interface IExtractRecipients
    {
        IObservable<IWDMailItem> Extract(IWDMailItem wdMailItem);
    }
}
