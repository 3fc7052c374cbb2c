/*
 * Returns a key string together with a room's external id.
 */
namespace WELSAVO.Interfaces
{
    public interface IProtectorUnSealResponse
    {
        string key { get; set; }
        string roomExternalId { get; set; }
    }
}
