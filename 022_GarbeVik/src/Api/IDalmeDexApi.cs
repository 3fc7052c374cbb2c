/*
 * Declares the asynchronous contract for the DalmeDex back end: conversation folders, attachment
 * upload and download, contributor lists, account abilities, user resolution and named settings.
 * Every member except IsAuthenticated returns an IObservable, so callers compose results with Rx
 * operators. Unit marks calls that only signal completion.
 */
using System;
using System.Reactive;
using GarbeVik.Models;

namespace GarbeVik.Api
{
    public interface IDalmeDexApi
    {
        IObservable<Unit> EnsureConversationFolder(string conversationId);
        IObservable<IWDUploadInfo> UploadAttachment(string outlookEmail, string fileName, string pathToLocalFile, IWDMailItem wdMailItem);
        IObservable<Unit> EnsureContributors(string conversationId, string[] emailAddresses);
        IObservable<string> DownloadAttachment(string conversationId, string docId, string versionId);
        IObservable<IAbilities> GetAbilities();
        bool IsAuthenticated();
        IObservable<string> ResolveDalmeDexUser(string outlookEmail);
        IObservable<Unit> SetSetting(string name, string value);
        IObservable<string> GetSetting(string name);
    }
}
