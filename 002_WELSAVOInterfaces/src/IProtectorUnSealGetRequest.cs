/*
 * Carries a single key string as the request to unseal.
 */
namespace WELSAVO.Interfaces
{
    public interface IProtectorUnSealGetRequest
    {
        string key { get; set; }
    }
}
