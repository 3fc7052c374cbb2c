/*
 * Runs a caller-supplied function against an IExchangeService and surfaces its result as an
 * observable, next to a stream of callbacks.
 */
using System;
using ExchangeAPI.Interfaces;

namespace GarbeVik.Api
{
    public interface IExchangeServiceFactoy
    {
        IObservable<T> ExecuteWCFMethod<T>(Func<IExchangeService, T> func);
        IExchangeServiceCallbackObservable Callbacks { get; }
    }
}
