using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using DalmeDex.Engine.ContentModule;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;

namespace SyncContextMenuExtension.Example
{
    /// <summary>
    /// Stands where the extension keeps its pipe channels (IDownloadLauncher, ISyncEngineServer),
    /// as an opened channel: named pipes don't exist on Mono, so each operation that reaches the
    /// channel is printed and carried in-process to the running engine's own service objects
    /// (012): the DownloadLauncher the engine made at its start, and the sync server (WCFServer).
    /// </summary>
    public sealed class EngineEnd : RealProxy, IRemotingTypeInfo
    {
        /// <summary>Where each carried operation is printed.</summary>
        public static System.IO.TextWriter Log = Console.Out;

        public EngineEnd() : base(typeof(IDownloadLauncher))
        {
        }

        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o)
        {
            return fromType == typeof(IDownloadLauncher) || fromType == typeof(ISyncEngineServer) || fromType == typeof(ICommunicationObject);
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            MethodInfo method = (MethodInfo)call.MethodBase;
            if (method.DeclaringType == typeof(ICommunicationObject) || method.DeclaringType == typeof(object))
            {
                return new ReturnMessage(method.Name == "get_State" ? (object)CommunicationState.Opened : null, null, 0, call.LogicalCallContext, call);
            }

            object engine = method.DeclaringType == typeof(ISyncEngineServer) ? (object)WCFServer.Instance : Sessions.Instance.DownloadLauncher;
            object[] args = call.Args;
            object ret;
            try
            {
                ret = method.Invoke(engine, args);
            }
            catch (TargetInvocationException e)
            {
                return new ReturnMessage(e.InnerException, call);
            }
            Log.WriteLine("    -> engine ({0}, in-process): {1}({2}){3}", engine.GetType().Name, method.Name,
                string.Join(", ", method.GetParameters().Where(p => !p.IsOut).Select(p => Show(args[p.Position]))),
                method.ReturnType == typeof(void) ? "" : " = " + Show(ret));
            return new ReturnMessage(ret, args, args.Length, call.LogicalCallContext, call);
        }

        private static object Show(object value)
        {
            return value is IEnumerable e && !(value is string) ? string.Join(";", e.Cast<object>()) : value;
        }

        /// <summary>Puts the engine end into the static channel fields of the menu and the overlays.</summary>
        public void Install()
        {
            object channel = GetTransparentProxy();
            Set(typeof(DalmeDexContextMenuExt), "m_SyncEngine", channel);
            Set(typeof(DalmeDexContextMenuExt), "m_DownloadLauncher", channel);
            Set(typeof(WDOverlayIconsExtension), "m_Server", channel);
            // The overlays' sync root, as their InitCommunication takes it from the channel.
            Set(typeof(WDOverlayIconsExtension), "m_DalmeDexPath", ((ISyncEngineServer)channel).GetSyncRootFolder().TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar);
        }

        private static void Set(Type type, string field, object value)
        {
            type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
        }
    }
}
