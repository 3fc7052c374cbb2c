using System;
using System.ServiceModel;
using DalmeDex.Engine.ManagedInterfaces;
using ExchangeAPI.Interfaces;

namespace ExchangeAPI
{
    /// <summary>
    /// Duplex pipe client of the engine's Exchange service; callbacks are delivered to the object
    /// passed in.
    /// </summary>
    public class ExchangeWCFClient : DuplexClientBase<IExchangeService>
    {
        public static readonly string Address = Consts.OFFICE_ADDIN_PIPE_LOCALHOST + "/" + Consts.EXCHANGE_SERVICE_SUFFIX;

        public ExchangeWCFClient(IExchangeServiceCallback callback)
            : base(new InstanceContext(callback), new NetNamedPipeBinding(), new EndpointAddress(Address))
        {
        }

        public new IExchangeService Channel
        {
            get { return base.Channel; }
        }
    }
}
