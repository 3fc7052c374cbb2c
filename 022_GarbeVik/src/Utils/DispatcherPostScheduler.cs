using System;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Threading;
using System.Windows.Threading;

namespace GarbeVik.Utils
{
    /// <summary>
    /// Runs scheduled work on a dispatcher's thread, posting with
    /// Dispatcher.BeginInvoke(DispatcherPriority, Delegate). Used where Rx's DispatcherScheduler
    /// can't run: Mono's WindowsBase lacks the BeginInvoke overload that one calls.
    /// </summary>
    public class DispatcherPostScheduler : LocalScheduler
    {
        private readonly Dispatcher dispatcher;

        public DispatcherPostScheduler(Dispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        public override IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IScheduler, TState, IDisposable> action)
        {
            var work = new SingleAssignmentDisposable();
            Action run = () =>
            {
                if (!work.IsDisposed)
                {
                    work.Disposable = action(this, state);
                }
            };
            var due = Scheduler.Normalize(dueTime);
            if (due == TimeSpan.Zero)
            {
                dispatcher.BeginInvoke(DispatcherPriority.Normal, run);
                return work;
            }

            Timer timer = null;
            timer = new Timer(_ =>
            {
                timer.Dispose();
                dispatcher.BeginInvoke(DispatcherPriority.Normal, run);
            });
            // Started once assigned: a short due time could fire before the callback sees it.
            timer.Change(due, Timeout.InfiniteTimeSpan);
            return StableCompositeDisposable.Create(work, timer);
        }
    }
}
