using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using DalmeDex.Engine.ManagedInterfaces;

namespace SyncContextMenuExtension.Example
{
    /// <summary>
    /// Stands where the extension keeps its pipe channels (IDownloadLauncher, ISyncEngineServer),
    /// as an opened channel; every operation that reaches the channel is printed. Commands (the
    /// operations without a result) are carried to the engine's own DownloadLauncher (012),
    /// in-process. No engine is signed in here, so the questions (sync folder, permissions, overlay
    /// icon) are answered by this example: the sync folder it made, every permission granted,
    /// icons from a table.
    /// </summary>
    internal sealed class EngineEnd : RealProxy, IRemotingTypeInfo
    {
        private readonly string m_Root;
        private readonly Dictionary<string, OverlayIcon> m_Icons;
        private readonly IDownloadLauncher m_Engine = new DalmeDex.Engine.ContentModule.DownloadLauncher();

        public EngineEnd(string root, Dictionary<string, OverlayIcon> icons) : base(typeof(IDownloadLauncher))
        {
            m_Root = root;
            m_Icons = icons;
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

            object[] args = call.Args;
            ParameterInfo[] parameters = method.GetParameters();
            bool command = method.DeclaringType == typeof(IDownloadLauncher) && method.ReturnType == typeof(void) && !parameters.Any(p => p.IsOut);
            Console.WriteLine("    -> {0}: {1}({2})", command ? "engine (012 DownloadLauncher, in-process)" : "engine question", method.Name,
                string.Join(", ", parameters.Where(p => !p.IsOut).Select(p => args[p.Position] is IEnumerable e && !(args[p.Position] is string) ? string.Join(";", e.Cast<object>()) : args[p.Position])));
            foreach (ParameterInfo p in parameters.Where(p => p.IsOut))
            {
                args[p.Position] = p.ParameterType.GetElementType() == typeof(bool) ? (object)true : null;
            }

            if (command)
            {
                method.Invoke(m_Engine, args);
                return new ReturnMessage(null, args, args.Length, call.LogicalCallContext, call);
            }

            object ret = null;
            switch (method.Name)
            {
                case "GetSyncRootFolder": ret = m_Root; break;
                case "GetOverlayIconForFile": ret = m_Icons.TryGetValue((string)args[0], out OverlayIcon icon) ? icon : OverlayIcon.None; break;
                case "IsRoomSynced":
                case "GetUserPermissionsForRoom":
                case "ServerHasNewShare": ret = true; break;
                default: ret = method.ReturnType == typeof(bool) ? (object)false : null; break;
            }
            return new ReturnMessage(ret, args, args.Length, call.LogicalCallContext, call);
        }

        /// <summary>Puts the engine end into the static channel fields of the menu and the overlays.</summary>
        public void Install()
        {
            object channel = GetTransparentProxy();
            Set(typeof(DalmeDexContextMenuExt), "m_SyncEngine", channel);
            Set(typeof(DalmeDexContextMenuExt), "m_DownloadLauncher", channel);
            Set(typeof(WDOverlayIconsExtension), "m_Server", channel);
            Set(typeof(WDOverlayIconsExtension), "m_DalmeDexPath", m_Root + System.IO.Path.DirectorySeparatorChar);
        }

        private static void Set(Type type, string field, object value)
        {
            type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
        }
    }
}
