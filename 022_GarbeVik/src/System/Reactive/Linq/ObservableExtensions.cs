/*
 * Adds two Rx operators. One is a retry that waits longer before each resubscription and lets
 * chosen errors pass through without retrying. The other is a debug tap that logs a stream's
 * start, values, errors, completion and termination, tagged with a counter and thread ID.
 */
using System;
using System.Linq;
using System.Threading;
using System.Reactive.Linq;
using System.Reactive.Concurrency;

namespace System.Reactive.Linq
{
    public static class ObservableExtensions
    {
        /// <summary>
        /// Before attempt n+1 the wait is n squared seconds, so the waits run 1s, 4s, 9s.
        /// </summary>
        static readonly Func<int, TimeSpan> ExponentialBackoff = (int n) => TimeSpan.FromSeconds(Math.Pow(n, 2));

        public static IObservable<T> RetryWithBackoffStrategy<T>(this IObservable<T> source,
            int retryCount = 3,
            Func<int, TimeSpan> strategy = null,
            Func<Exception, Boolean> retryOnError = null,
            IScheduler scheduler = null)
        {
            strategy = strategy ?? ExponentialBackoff;
            scheduler = scheduler ?? Scheduler.Default;
            retryOnError = retryOnError ?? ((Exception _) => true);
            // attempt is captured once per call, so every subscription to the returned observable
            // shares and advances it.
            int attempt = 0;

            // The first attempt subscribes at once, and later ones wait strategy(attempt - 1).
            // With retryCount 3, the waits are 0, 1s and 4s. Rejected errors become a false tuple
            // that Retry ignores and SelectMany rethrows, while accepted errors are rethrown and
            // trigger Retry.
            return Observable.Defer(() => ++attempt == 1
                    ? source.Select(item => new Tuple<bool, T, Exception>(true, item, null))
                    : source.DelaySubscription(strategy(attempt - 1), scheduler)
                        .Select(item => new Tuple<bool, T, Exception>(true, item, (Exception)null)))
                .Catch<Tuple<bool, T, Exception>, Exception>(e => retryOnError(e)
                    ? Observable.Throw<Tuple<bool, T, Exception>>(e)
                    : Observable.Return(new Tuple<bool, T, Exception>(false, default(T), e)))
                .Retry(retryCount)
                .SelectMany(t => t.Item1
                    ? Observable.Return(t.Item2)
                    : Observable.Throw<T>(t.Item3));
        }

        static int streamCtr = 0;
        public static IObservable<T> Debug<T>(this IObservable<T> source, string prefix = "Stream Debug ->", Action<string> logger = null)
        {

            // Each call takes the next number, so log lines from different streams can be told
            // apart.
            streamCtr++;
            int localCtr = streamCtr;

            Action<string, string> formatMessage = (kind, value) =>
            {
                var str = String.Format(
                    "({0}) {1} (Thread: {2}) ->\t {3} {4}",
                    localCtr, prefix, System.Threading.Thread.CurrentThread.ManagedThreadId, kind, value).Trim();
                PrintMessage(logger, str);
            };

            // The leading empty stream logs <Start> on subscribe. COM values are logged by type
            // name and hash code instead of ToString.
            return Observable.Concat(
                Observable.Empty<T>().Do(_ => { }, err => { }, () => formatMessage("<Start>", String.Empty)),
                source.Do(value => formatMessage("Next:", value != null
                    ? value.GetType().IsCOMObject
                        ? typeof(T).Name + " (" + value.GetHashCode() + ")"
                        : value.ToString()
                    : "null"),
                    err => formatMessage("Error:", err.ToString()),
                    () => formatMessage("<End>", string.Empty))
                .Finally(() => formatMessage("<Terminated>", string.Empty))
            );
        }

        private static void PrintMessage(Action<string> logger, string str)
        {
            if (logger != null)
                logger(str);
            else
                GarbeVik.Logger.Log.Info(str);
        }
    }
}
