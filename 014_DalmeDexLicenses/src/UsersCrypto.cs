using System;
using System.IO;
using System.Security.Cryptography;

namespace DalmeDex.Licenses
{
    /// <summary>
    /// RSA with a user's own key pair (CryptKeys), PKCS#1 v1.5 padding. Data longer than one block
    /// (key size in bytes - 11) is cut into such blocks, each encrypted into a block of the key
    /// size and the blocks joined; decryption takes the cipher back in key-size blocks. The
    /// encrypted part of an end-user licence is made this way by the server, with the public key
    /// of the user it is issued to.
    /// </summary>
    public class UsersCrypto
    {
        private const int PKCS1_PADDING_SIZE = 11;

        private CryptKeys m_CryptKeys;

        public UsersCrypto(CryptKeys cryptKeys)
        {
            m_CryptKeys = cryptKeys;
        }

        /// <summary>
        /// Returns null when the user has no private key for the server.
        /// </summary>
        public byte[] RSADecryptWithUserPrivateKey(string issuer, string server, byte[] data)
        {
            string privateKey = m_CryptKeys.GetUserPrivateKey(issuer, server);
            if (string.IsNullOrEmpty(privateKey))
            {
                Logger.Log.Error(String.Format("No private key of {0} on {1}", issuer, server));
                return null;
            }

            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(privateKey);
                return Transform(data, rsa.KeySize / 8, block => rsa.Decrypt(block, false));
            }
        }

        /// <summary>
        /// Returns null when the user has no public key for the server.
        /// </summary>
        public byte[] RSAEncryptWithUserPublicKey(string user, string server, byte[] data)
        {
            string publicKey = m_CryptKeys.GetUserPublicKey(user, server);
            if (string.IsNullOrEmpty(publicKey))
            {
                Logger.Log.Error(String.Format("No public key of {0} on {1}", user, server));
                return null;
            }

            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(publicKey);
                return Transform(data, rsa.KeySize / 8 - PKCS1_PADDING_SIZE, block => rsa.Encrypt(block, false));
            }
        }

        private static byte[] Transform(byte[] data, int blockSize, Func<byte[], byte[]> transformBlock)
        {
            using (MemoryStream result = new MemoryStream())
            {
                for (int offset = 0; offset < data.Length; offset += blockSize)
                {
                    byte[] block = new byte[Math.Min(blockSize, data.Length - offset)];
                    Buffer.BlockCopy(data, offset, block, 0, block.Length);

                    byte[] transformed = transformBlock(block);
                    result.Write(transformed, 0, transformed.Length);
                }

                return result.ToArray();
            }
        }
    }
}
