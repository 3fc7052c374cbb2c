/*
 * Supplies a named-pipe transport binding element whose channel listeners, once opened, have their
 * pending pipe handles looked up through TransportManagerTableWrapper and relabelled with a low
 * integrity level by UACUtils. The constructor sets buffer limits by reflection,
 * BuildChannelListener hooks the listener's Opened event, and a failure to relabel a pipe is
 * logged rather than thrown.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.Runtime.InteropServices;
using LeanManagedUtils;
using DalmeDex.Engine.ServerInterop;

namespace GarriRex.WCFUtils
{
    /// <summary>
    /// Binding Element to be used instead of NetNamedPipeBinding in order to enabled UIPI filter in Vista
    /// </summary>
    public class NetNamedPipeSecurityExtensionsBindingElement : NamedPipeTransportBindingElement
    {
        public NetNamedPipeSecurityExtensionsBindingElement()
        {
            // Hack - we can't call the base since it's internal, but by Reflection we can access it
            var @this = this as TransportBindingElement;
            // The properties are set by reflection on the runtime type: a buffer pool size of 0,
            // and Int32.MaxValue for the buffer size and the received message size.
            @this.GetType().GetProperty("MaxBufferPoolSize").SetValue(@this, 0, null);
            @this.GetType().GetProperty("MaxBufferSize").SetValue(@this, Int32.MaxValue, null);
            @this.GetType().GetProperty("MaxReceivedMessageSize").SetValue(@this, Int32.MaxValue, null);
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            var listener = base.BuildChannelListener<TChannel>(context);

            // The pipes exist only after the listener opens, so relabelling waits for the Opened
            // event.
            listener.Opened += new EventHandler(OnChannelListenerOpened);

            return listener;
        }

        public override BindingElement Clone()
        {
            // The clone is a fresh instance with the constructor's defaults, so property changes
            // made to this instance are not carried over.
            return new NetNamedPipeSecurityExtensionsBindingElement();
        }

        private void OnChannelListenerOpened(object sender, EventArgs e)
        {
            ChannelListenerBase listener = sender as ChannelListenerBase;

            if (listener != null)
            {
                TransportManagerTableWrapper manager_table = new TransportManagerTableWrapper(listener);
                var transport_manager = manager_table.GetTransportManager(listener.Uri);

                // With no transport manager for the listener's URI there are no pipes to relabel.
                if (transport_manager == null)
                    return;

                var pipe_connectioStasks = manager_table.GetPendingPipes(manager_table.GetPipeConnectionListener(transport_manager));

                foreach (SafeHandle pipe_handle in pipe_connectioStasks)
                {
                    if (pipe_handle != null)
                    {
                        try
                        {
                            UACUtils.SetLowIntegrityLevel(pipe_handle, "S:(ML;;NW;;;LW)");
                        }
                        catch(Exception ex)
                        {
                            // The failure is logged at debug level when the session reports XP and
                            // as an error otherwise. The exception is not rethrown, so the
                            // remaining pipes are still processed.
                            if ( Sessions.Instance.IsXP )
                            {
                                Logger.Log.DebugException("Failed SetLowIntegrityLevel to WCF pipe", ex);
                            }
                            else
                            {
                                Logger.Log.ErrorException("Failed SetLowIntegrityLevel to WCF pipe", ex);
                            }
                        }
                    }
                }        
            }
        }
    }
}
