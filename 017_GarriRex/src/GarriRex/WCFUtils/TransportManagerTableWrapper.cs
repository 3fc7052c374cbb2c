using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using DalmeDex.Engine.ServerInterop;

namespace GarriRex.WCFUtils
{
    /// <summary>
    /// Reaches, by reflection, the named-pipe handles a WCF listener keeps waiting for clients,
    /// so that NetNamedPipeSecurityExtensionsBindingElement can label them low-integrity. WCF
    /// keeps these in internal types (the listener's TransportManagerTable, the transport
    /// manager's pipe connection listener, its pending accepts); where a step finds nothing (as
    /// with another WCF implementation, e.g. Mono's) the result is null or empty.
    /// </summary>
    internal class TransportManagerTableWrapper
    {
        private const BindingFlags InstanceMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private readonly object m_Table;

        public TransportManagerTableWrapper(ChannelListenerBase listener)
        {
            m_Table = GetMemberValue(listener, "TransportManagerTable");
        }

        /// <summary>
        /// The transport manager that serves the uri, or null.
        /// </summary>
        public object GetTransportManager(Uri uri)
        {
            if (m_Table == null || uri == null)
            {
                return null;
            }

            try
            {
                MethodInfo lookup = m_Table.GetType().GetMethods(InstanceMembers)
                    .FirstOrDefault(m => m.Name == "TryLookupUri" && m.GetParameters().Length == 3);
                if (lookup == null)
                {
                    return null;
                }

                object[] args = { uri, HostNameComparisonMode.StrongWildcard, null };
                return (bool)lookup.Invoke(m_Table, args) ? args[2] : null;
            }
            catch (Exception ex)
            {
                Logger.Log.DebugException("No transport manager found for " + uri, ex);
                return null;
            }
        }

        /// <summary>
        /// The pipe connection listener of a transport manager, or null.
        /// </summary>
        public object GetPipeConnectionListener(object transportManager)
        {
            if (transportManager == null)
            {
                return null;
            }

            object listener = GetMemberValue(transportManager, "connectionListener");
            // The listener may be wrapped (e.g. by a buffered listener) that holds the pipe one.
            for (int depth = 0; listener != null && depth < 3 && !listener.GetType().Name.Contains("PipeConnectionListener"); depth++)
            {
                listener = GetMemberValue(listener, "connectionListener");
            }

            return listener != null && listener.GetType().Name.Contains("PipeConnectionListener") ? listener : null;
        }

        /// <summary>
        /// The handles of the pipes waiting for clients; empty when none can be reached.
        /// </summary>
        public IEnumerable<SafeHandle> GetPendingPipes(object pipeConnectionListener)
        {
            var handles = new List<SafeHandle>();
            IEnumerable pendingAccepts = GetMemberValue(pipeConnectionListener, "pendingAccepts") as IEnumerable;
            if (pendingAccepts == null)
            {
                return handles;
            }

            foreach (object pendingAccept in pendingAccepts)
            {
                SafeHandle handle = GetMemberValue(pendingAccept, "pipeHandle") as SafeHandle;
                if (handle != null)
                {
                    handles.Add(handle);
                }
            }

            return handles;
        }

        private static object GetMemberValue(object target, string name)
        {
            if (target == null)
            {
                return null;
            }

            try
            {
                for (Type type = target.GetType(); type != null; type = type.BaseType)
                {
                    PropertyInfo property = type.GetProperty(name, InstanceMembers | BindingFlags.DeclaredOnly);
                    if (property != null && property.GetIndexParameters().Length == 0)
                    {
                        return property.GetValue(target, null);
                    }

                    FieldInfo field = type.GetField(name, InstanceMembers | BindingFlags.DeclaredOnly);
                    if (field != null)
                    {
                        return field.GetValue(target);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.DebugException("Failed to read " + name + " of " + target.GetType().FullName, ex);
            }

            return null;
        }
    }
}
