using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using DalmeDex.Engine.ManagedInterfaces;
using SyncContextMenuExtension;

namespace SyncContextMenuExtension.Tests
{
    /// <summary>
    /// The engine end of both pipes (IDownloadLauncher, ISyncEngineServer), put where the
    /// extension keeps its channels. Its proxy is an opened channel (ICommunicationObject), so the
    /// extension's getters reuse it. Records each operation as "Name(arg,...)"; answers from
    /// Returns/Outs by operation name, else false/null; Throws makes an operation fail.
    /// </summary>
    internal sealed class EngineFake : RealProxy, IRemotingTypeInfo
    {
        public readonly List<string> Calls = new List<string>();
        public readonly Dictionary<string, object> Returns = new Dictionary<string, object>();
        public readonly Dictionary<string, object[]> Outs = new Dictionary<string, object[]>();
        public readonly Dictionary<string, Exception> Throws = new Dictionary<string, Exception>();

        public EngineFake() : base(typeof(IDownloadLauncher))
        {
        }

        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o)
        {
            return fromType == typeof(IDownloadLauncher) || fromType == typeof(ISyncEngineServer) || fromType == typeof(ICommunicationObject);
        }

        /// <summary>Puts this fake into the static channel fields of the menu and the overlays.</summary>
        public EngineFake Install(string syncRoot)
        {
            Returns["GetSyncRootFolder"] = syncRoot;
            object proxy = GetTransparentProxy();
            SetStatic(typeof(DalmeDexContextMenuExt), "m_SyncEngine", proxy);
            SetStatic(typeof(DalmeDexContextMenuExt), "m_DownloadLauncher", proxy);
            SetStatic(typeof(WDOverlayIconsExtension), "m_Server", proxy);
            SetStatic(typeof(WDOverlayIconsExtension), "m_DalmeDexPath", syncRoot.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar);
            return this;
        }

        public static void SetStatic(Type type, string field, object value)
        {
            type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            MethodInfo method = (MethodInfo)call.MethodBase;
            if (method.DeclaringType == typeof(ICommunicationObject) || method.DeclaringType == typeof(object))
            {
                object state = method.Name == "get_State" ? (object)CommunicationState.Opened : null;
                return new ReturnMessage(state, null, 0, call.LogicalCallContext, call);
            }

            ParameterInfo[] parameters = method.GetParameters();
            object[] args = call.Args;
            Calls.Add(method.Name + "(" + string.Join(",", parameters.Where(p => !p.IsOut).Select(p => Show(args[p.Position]))) + ")");
            if (Throws.TryGetValue(method.Name, out Exception ex))
            {
                return new ReturnMessage(ex, call);
            }

            Outs.TryGetValue(method.Name, out object[] outs);
            int k = 0;
            foreach (ParameterInfo p in parameters.Where(p => p.IsOut))
            {
                args[p.Position] = outs != null ? outs[k++] : Default(p.ParameterType.GetElementType());
            }
            object ret = Returns.TryGetValue(method.Name, out object r) ? r : Default(method.ReturnType);
            return new ReturnMessage(ret, args, args.Length, call.LogicalCallContext, call);
        }

        private static string Show(object arg)
        {
            System.Collections.IEnumerable list = arg as System.Collections.IEnumerable;
            return arg is string || list == null ? Convert.ToString(arg) : "[" + string.Join(";", list.Cast<object>()) + "]";
        }

        private static object Default(Type t)
        {
            return t.IsValueType && t != typeof(void) ? Activator.CreateInstance(t) : null;
        }
    }
}
