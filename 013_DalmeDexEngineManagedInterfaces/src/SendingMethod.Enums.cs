using System.Runtime.InteropServices;

namespace DalmeDex.Engine.ManagedInterfaces
{
    [ComVisible(false)]
    public enum SendingMethod
    {
        /// <summary>
        /// Declared separately from DalmeDexSendType with its own values.
        /// </summary>
        FullySupported, SecuredTransfer, SimpleShare, Email
    }
}
