using System;

namespace ExchangeAPI.Interfaces
{
    /// <summary>
    /// The engine's upload callbacks as streams: completed mail ids, and (mail id, file id) of
    /// failed uploads.
    /// </summary>
    public interface IExchangeServiceCallbackObservable
    {
        IObservable<Tuple<string, string>> UploadErrorObs { get; }
        IObservable<string> UploadCompleteObs { get; }
    }
}
