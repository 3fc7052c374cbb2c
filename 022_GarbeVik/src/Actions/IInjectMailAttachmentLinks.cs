using System;
using GarbeVik.Models;

namespace GarbeVik.Actions
{
    /// <summary>
    /// Writes a link block per uploaded attachment into the mail body.
    /// </summary>
    public interface IInjectMailAttachmentLinks
    {
        IObservable<IWDMailItem> Inject(IWDMailItem mailItem);
    }
}
