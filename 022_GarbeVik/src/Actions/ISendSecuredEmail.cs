using System;
using System.Reactive;
using Redemption;

namespace GarbeVik.Actions
{
    /// <summary>
    /// Runs the protected send pipeline for one message.
    /// </summary>
    public interface ISendSecuredEmail
    {
        IObservable<Unit> Process(RDOMail rdoMail);
    }
}
