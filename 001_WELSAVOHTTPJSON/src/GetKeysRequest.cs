/*
 * Sends one public key string in a key request.
 */
namespace WELSAVO.HTTP.JSON
{
    public class GetKeysRequest : BaseJsonMessage
    {
        public string publicKey;

        public GetKeysRequest(string encryptionKey)
        {
            publicKey = encryptionKey;
        }
    }
}
