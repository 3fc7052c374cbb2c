/*
 * Defines the overlay states and a WCF contract: one operation maps a path to an OverlayIcon, the
 * other returns the sync root folder.
 */
using System.ServiceModel;

namespace DalmeDex.Engine.ManagedInterfaces 
{
    public enum OverlayIcon
    {
        None,
        Error,
        Syncing,
        Annotations,
        Synced,
        Locked
    }

    [ServiceContract()]
    public interface ISyncEngineServer 
    {
        [OperationContract()]
        OverlayIcon GetOverlayIconForFile(string path);

        [OperationContract()]
        string GetSyncRootFolder();
    }    
}
