/*
 * Field-only data holders for a sync user's server, email and root, and for a room's id, name and
 * subdomain.
 */
namespace DalmeDex.Engine.ServerInterop
{
    public class SyncUser
    {
        public string Server;
        public string Email;
        public string SyncRoot;
    }

    public class ProductionSubdomainMigrationRoomInfo
    {
        public string Id;
        public string Name;
        public string Subdomain;
    }
}
