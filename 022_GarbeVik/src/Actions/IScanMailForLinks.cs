using System;
using System.Reactive;
using Redemption;

namespace GarbeVik.Actions
{
    /// <summary>
    /// Scans a received message for links.
    /// </summary>
    public interface IScanMailForLinks
    {
        IObservable<Unit> Scan(RDOMail mailItem);
    }
}
