/*
 * Lifecycle pair: StartServer brings a server up, CloseServer shuts it down.
 */
namespace DalmeDex.Engine.ManagedInterfaces
{
    public interface IPDFWCFServer
    {
        void StartServer();
        void CloseServer();
    }
}
