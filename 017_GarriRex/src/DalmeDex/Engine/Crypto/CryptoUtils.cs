using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using DalmeDex.Engine.ServerInterop;
using SQLiteDal;
using WELSAVO.SrvCalls.Logic;

namespace DalmeDex.Engine.Crypto
{
    /// <summary>
    /// Protects secrets kept in the local database (refresh tokens, proxy credentials, users'
    /// private keys) with the user's data-protection key (DPAPI). The optional entropy ties a
    /// block to what it belongs to (e.g. "email/server-RT"); a block protected with one entropy
    /// does not open with another.
    /// </summary>
    public static class CryptoUtils
    {
        private const string KEYS_SALT_SUFFIX = "-UK";

        public static bool EncryptBlock(byte[] entropy, byte[] plain, ref byte[] cipher)
        {
            try
            {
                cipher = ProtectedData.Protect(plain, entropy, DataProtectionScope.CurrentUser);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to encrypt block", ex);
                return false;
            }
        }

        public static bool DecryptBlock(byte[] entropy, byte[] cipher, ref byte[] plain)
        {
            try
            {
                plain = ProtectedData.Unprotect(cipher, entropy, DataProtectionScope.CurrentUser);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.WarnException("Failed to decrypt block", ex);
                return false;
            }
        }

        /// <summary>
        /// The older entropy: the salt's UTF-16 bytes. Kept so that blocks written with it can
        /// still be read.
        /// </summary>
        public static byte[] GetEntropy(string salt)
        {
            return Encoding.Unicode.GetBytes(salt ?? string.Empty);
        }

        /// <summary>
        /// The entropy new blocks are written with: SHA-256 of the salt and the user name, so a
        /// block copied to another account's database does not open there either.
        /// </summary>
        public static byte[] GetEntropyEx(string salt)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.Unicode.GetBytes((salt ?? string.Empty) + "/" + Environment.UserName));
            }
        }

        /// <summary>
        /// Called before a refresh token is encrypted. What it hid is not in this tree; nothing
        /// is done here beyond logging.
        /// </summary>
        public static void HideRefreshTokenBytes(string salt)
        {
            Logger.Log.Debug("HideRefreshTokenBytes: nothing to hide for this token.");
        }

        /// <summary>
        /// Makes sure every signed-in user's keys are in the local database: the public key as
        /// sent by the server, the private key encrypted with the entropy of "email/server-UK".
        /// Users whose keys are already stored are skipped; a failure for one user is logged and
        /// the others are still checked.
        /// </summary>
        public static void CheckUsersKeys()
        {
            foreach (ApiSession session in Sessions.Instance.GetAllOpenSessions())
            {
                string email = session.ActiveEmail;
                string server = session.Connection.ServerHostName;
                if (string.IsNullOrEmpty(email))
                {
                    continue;
                }

                try
                {
                    using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                    {
                        DataRow keySet = dal.Keys.GetKeySet(email, server);
                        if (keySet != null && !(keySet["pk"] is DBNull) && !(keySet["pvtk"] is DBNull))
                        {
                            continue;
                        }

                        UserKeys keys = new UserKeys();
#pragma warning disable 618
                        session.GetUserKeys(out keys.privateUK, out keys.publicUK,
                                            out keys.privateDomainKey, out keys.publicDomainKey,
                                            out keys.privateEveryoneKey, out keys.publicEveryoneKey);
#pragma warning restore 618

                        byte[] cipher = null;
                        if (!EncryptBlock(GetEntropyEx(email + "/" + server + KEYS_SALT_SUFFIX), Encoding.Unicode.GetBytes(keys.privateUK ?? string.Empty), ref cipher))
                        {
                            continue;
                        }

                        dal.Keys.SetPK(email, server, keys.publicUK ?? string.Empty);
                        dal.Keys.SetPVTK(email, server, Convert.ToBase64String(cipher));
                        Logger.Log.Info("Stored the keys of {0} on {1}", email, server);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException(string.Format("Failed to check the keys of {0} on {1}", email, server), ex);
                }
            }
        }
    }
}
