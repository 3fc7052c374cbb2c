using System;
using GarbeVik.Models;

namespace GarbeVik.Actions
{
    /// <summary>
    /// Uploads the attachments of the mail item.
    /// </summary>
    public interface IUploadMailAttachments
    {
        IObservable<IWDMailItem> Upload(IWDMailItem wdMailItem);
    }
}
