using System;
using System.Data;
using System.Text;
using DalmeDex.Engine.Crypto;
using DalmeDex.Engine.ServerInterop;
using SQLiteDal;

namespace DalmeDex.Licenses
{
    /// <summary>
    /// The users' RSA key pairs as CryptoUtils.CheckUsersKeys keeps them in the local database
    /// (table KEY, one row per e-mail and server): "pk" is the public key as the server sent it,
    /// "pvtk" the base64 of the private key's UTF-16 text protected for the current Windows user
    /// with the entropy of "email/server-UK". Key text is what the server hands out: RSA key XML.
    /// </summary>
    public class CryptKeys
    {
        private const string KEYS_SALT_SUFFIX = "-UK";

        public CryptKeys()
        {
        }

        /// <summary>
        /// Returns null when no public key is stored for the user on that server.
        /// </summary>
        public string GetUserPublicKey(string email, string server)
        {
            DataRow keySet = GetKeySet(email, server);
            if (keySet == null || keySet["pk"] is DBNull)
            {
                return null;
            }

            return keySet["pk"] as string;
        }

        /// <summary>
        /// Returns null when no private key is stored for the user on that server, or when it does
        /// not open for the current Windows user.
        /// </summary>
        public string GetUserPrivateKey(string email, string server)
        {
            DataRow keySet = GetKeySet(email, server);
            if (keySet == null || keySet["pvtk"] is DBNull || string.IsNullOrEmpty(keySet["pvtk"] as string))
            {
                return null;
            }

            byte[] cipher = Convert.FromBase64String(keySet["pvtk"] as string);
            byte[] plain = null;
            string salt = email + "/" + server + KEYS_SALT_SUFFIX;

            // Blocks written with the older entropy still open with it.
            if (!CryptoUtils.DecryptBlock(CryptoUtils.GetEntropyEx(salt), cipher, ref plain) &&
                !CryptoUtils.DecryptBlock(CryptoUtils.GetEntropy(salt), cipher, ref plain))
            {
                Logger.Log.Error(String.Format("Failed to open the private key of {0} on {1}", email, server));
                return null;
            }

            return Encoding.Unicode.GetString(plain);
        }

        private DataRow GetKeySet(string email, string server)
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                return dal.Keys.GetKeySet(email, server);
            }
        }
    }
}
