/*
 * Emits a single Unit 200 milliseconds after subscription, on Rx's default scheduler, then
 * completes.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using Unity;
using Redemption;
using GarbeVik.Api;
using GarbeVik.Models;
using GarbeVik.Utils;
using static System.Threading.Thread;

namespace GarbeVik.Actions
{
    public class ScanMailForLinks : IScanMailForLinks
    {
        public IObservable<Unit> Scan(RDOMail mailItem)
        {
            return Observable.Return(Unit.Default)
                     .Delay(TimeSpan.FromMilliseconds(200));
        }
    }
}
