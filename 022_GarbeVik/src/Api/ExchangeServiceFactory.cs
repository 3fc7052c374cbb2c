/*
 * Creates and caches the WCF duplex channel to the Exchange-side service and runs service calls on
 * it. ExecuteWCFMethod gets the channel from ExchangeService. ExchangeService builds the channel
 * once, retries while the endpoint is not found, and replays it to later callers through a static
 * field shared by all instances. A faulted channel triggers one rebuild and a retry of the call.
 * ExchangeCallbacks receives the service's upload callbacks and republishes them as observables.
 */
using ExchangeAPI;
using ExchangeAPI.Interfaces;
using Unity;
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.ServiceModel;

namespace GarbeVik.Api
{
    public class ExchangeServiceFactory : IExchangeServiceFactoy
    {
        private IExchangeService injectedExchangeService;
        /// <summary>
        /// Static, so every instance built with the parameterless constructor shares one callback
        /// object and its subscribers.
        /// </summary>
        private static readonly ExchangeCallbacks sharedCallbacks = new ExchangeCallbacks();

        [InjectionConstructor]
        public ExchangeServiceFactory() {
            if (Callbacks == null)
            {
                Callbacks = sharedCallbacks;
            }
        }

        /// <summary>
        /// With a supplied service, ExchangeService returns that service directly and never builds
        /// or caches a channel.
        /// </summary>
        public ExchangeServiceFactory(IExchangeService testingService, IExchangeServiceCallbackObservable testingCallbacks)
        {
            injectedExchangeService = testingService;
            Callbacks = testingCallbacks;
        }

        /// <summary>
        /// WCF runs these callbacks on its own threads rather than on a captured synchronization
        /// context, and may run them concurrently; subscribers receive OnNext on those threads.
        /// </summary>
        [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
        public class ExchangeCallbacks : IExchangeServiceCallback, IExchangeServiceCallbackObservable
        {
            /// <summary>
            /// Plain subjects keep nothing, so a notice raised before anyone subscribes never
            /// reaches later subscribers.
            /// </summary>
            readonly ISubject<string> completeObs;
            readonly ISubject<Tuple<string, string>> errorObs;

            public ExchangeCallbacks()
            {
                completeObs = new Subject<string>();
                errorObs = new Subject<Tuple<string, string>>();
            }

            public void UploadCompleted(string mailID)
            {
                Logger.Log.Info("Upload Completed for {0}", mailID);
                completeObs.OnNext(mailID);
            }

            public void UploadError(string mailID, string fileID)
            {
                Logger.Log.Info("Upload Error for {0}, file {1}", mailID, fileID);
                errorObs.OnNext(new Tuple<string, string>(mailID, fileID));
            }

            public IObservable<Tuple<string, string>> UploadErrorObs
            {
                get { return errorObs; }
            }

            public IObservable<string> UploadCompleteObs
            {
                get { return completeObs; }
            }
        }

        /// <summary>
        /// func runs on each subscription against the current channel. If it throws
        /// CommunicationObjectFaultedException, the channel is rebuilt with forceRefresh and func
        /// runs once more. Any other error, or a second failure, passes to the subscriber.
        /// </summary>
        public IObservable<T> ExecuteWCFMethod<T>(Func<IExchangeService, T> func)
        {
            return ExchangeService().Select(service =>
            {
                return func(service);
            }).Catch<T, CommunicationObjectFaultedException>((e) => { 
                return ExchangeService(true).Select(service =>
                {
                    return func(service);
                });
            });
            
        }

        public IExchangeServiceCallbackObservable Callbacks { get; private set; }

        private static IConnectableObservable<IExchangeService> serviceObservable;
        private IObservable<IExchangeService> ExchangeService(bool forceRefresh = false)
        {
            if(injectedExchangeService != null)
            {
                return Observable.Return(injectedExchangeService);
            }
            
            if (serviceObservable == null || forceRefresh)
            {
                if (forceRefresh) { Logger.Log.Warn("Exchange Service is making a reconnection; possible that SollaNo has gone down."); }

                // The delay grows with the square of the retry number, capped at five: retries 1,
                // 2 and 3 wait 1, 4 and 9 seconds, and retry 5 onward waits 25 seconds.
                Func<int, TimeSpan> GetDelayFromRetry = retryNum => TimeSpan.FromSeconds(Math.Pow(Math.Min(retryNum, 5), 2));
                serviceObservable = Observable.Return(Unit.Default)
                    .Select(_ => new ExchangeWCFClient((IExchangeServiceCallback)Callbacks).Channel)
                    .Do(client =>
                    {
                        client.InitializeCallback();
                    })
                    .RetryWithBackoffStrategy(
                        int.MaxValue,
                        GetDelayFromRetry,
                        e => e is EndpointNotFoundException
                    )
                    .Do(_ => { }, e => serviceObservable = null)
                    .Replay(1);
                // Replay(1) keeps the built channel for later subscribers and Connect starts
                // building it at once; the error handler above clears the static field so the next
                // call starts over.
                var connecting = serviceObservable;
                connecting.Connect();
                return connecting;
            }
            return serviceObservable;
        }
    }
}
