/*
 * Initial sync stages in declared order, UNKNOWN 0 through SUCCESS 5 and FAILURE 6.
 */
using System.ServiceModel;

namespace DalmeDex.Engine.ManagedInterfaces
{
    public enum InitialSyncState
    {
        UNKNOWN,
        FETCHING_FOLDERS,
        CREATING_FOLDERS,
        FETCHING_FILES,
        CREATING_FILES,
        SUCCESS,
        FAILURE
    };
}
