/*
 * Encrypts and decrypts whole byte arrays with AES by writing the input through a CryptoStream
 * into a MemoryStream and returning that stream's bytes. The plain pair uses ECB with no padding
 * and no IV. The Ex pair uses CBC with PKCS7 padding and an IV supplied by the caller. Each method
 * first checks the key length with AESValidateKeySize; for any length other than 16, 24 or 32
 * bytes it logs an error and returns null instead of throwing, so callers must test the result for
 * null.
 */
using System.Security.Cryptography;
using System.IO;

namespace DalmeDex.Licenses
{
    public class AESUtils
    {
        /// <summary>
        /// With PaddingMode.None the ciphertext must be a whole number of 16-byte blocks, or
        /// FlushFinalBlock throws a CryptographicException. A 32-byte input yields exactly 32 bytes
        /// of plain data.
        /// </summary>
        public static byte[] AESDecryptBuffer(byte[] AESKey, byte[] encryptedBuffer)
        {
            byte[] plainData = null;

            // A null key throws here when Length is read, before any check runs. A key of the
            // wrong length is logged and null is returned.
            if (!AESValidateKeySize(AESKey.Length))
            {
                Logger.Log.Error("Invalid key size " + AESKey.Length);
                return null;
            }

            using (AesCryptoServiceProvider myAes = new AesCryptoServiceProvider())
            {
                myAes.Mode = CipherMode.ECB;
                myAes.Padding = PaddingMode.None; // Always AES block size

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // ECB does not use an IV, so null is passed in its place.
                    using (ICryptoTransform decryptor = myAes.CreateDecryptor(AESKey, null))
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(encryptedBuffer, 0, encryptedBuffer.Length);
                            // FlushFinalBlock pushes the last block through the transform, so
                            // ToArray must come after it to include that block.
                            cryptoStream.FlushFinalBlock();
                            plainData = memoryStream.ToArray();
                        }
                    }
                }
            }

            return plainData;
        }

        /// <summary>
        /// The same length rule holds for encryption: plain data must be a multiple of 16 bytes,
        /// and the output has the same size, for example 48 bytes in and 48 bytes out.
        /// </summary>
        public static byte[] AESEncryptBuffer(byte[] AESKey, byte[] plainData)
        {
            byte[] encryptedData = null;

            if (!AESValidateKeySize(AESKey.Length))
            {
                Logger.Log.Error("Invalid key size " + AESKey.Length);
                return null;
            }

            using (AesCryptoServiceProvider myAes = new AesCryptoServiceProvider())
            {
                myAes.Mode = CipherMode.ECB;
                myAes.Padding = PaddingMode.None; // Always AES block size

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (ICryptoTransform decryptor = myAes.CreateEncryptor(AESKey, null))
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(plainData, 0, plainData.Length);
                            cryptoStream.FlushFinalBlock();
                            encryptedData = memoryStream.ToArray();
                        }
                    }
                }
            }

            return encryptedData;
        }
        /// <summary>
        /// CBC decryption with PKCS7 strips the padding, so the result is shorter than the
        /// ciphertext. A mismatched key or IV typically makes the padding check in FlushFinalBlock
        /// throw a CryptographicException.
        /// </summary>
        public static byte[] AESDecryptBufferEx(byte[] AESKey, byte[] encryptedBuffer, byte[] iv)
        {
            byte[] plainData = null;

            if (!AESValidateKeySize(AESKey.Length))
            {
                Logger.Log.Error("Invalid key size " + AESKey.Length);
                return null;
            }

            using (AesCryptoServiceProvider myAes = new AesCryptoServiceProvider())
            {
                myAes.Mode = CipherMode.CBC;
                myAes.Padding = PaddingMode.PKCS7;

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // The IV must be one AES block (16 bytes) and must equal the IV used for
                    // encryption.
                    using (ICryptoTransform decryptor = myAes.CreateDecryptor(AESKey, iv))
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(encryptedBuffer, 0, encryptedBuffer.Length);
                            cryptoStream.FlushFinalBlock();
                            plainData = memoryStream.ToArray();
                        }
                    }
                }
            }

            return plainData;
        }

        /// <summary>
        /// PKCS7 always pads up to the next 16-byte boundary. A 20-byte input encrypts to 32 bytes,
        /// and an input of exactly 16 bytes also becomes 32 bytes because a full padding block is
        /// appended.
        /// </summary>
        public static byte[] AESEncryptBufferEx(byte[] AESKey, byte[] plainData, byte[] iv)
        {
            byte[] encryptedData = null;

            if (!AESValidateKeySize(AESKey.Length))
            {
                Logger.Log.Error("Invalid key size " + AESKey.Length);
                return null;
            }

            using (AesCryptoServiceProvider myAes = new AesCryptoServiceProvider())
            {
                myAes.Mode = CipherMode.CBC;
                myAes.Padding = PaddingMode.PKCS7;

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (ICryptoTransform decryptor = myAes.CreateEncryptor(AESKey, iv))
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(plainData, 0, plainData.Length);
                            cryptoStream.FlushFinalBlock();
                            encryptedData = memoryStream.ToArray();
                        }
                    }
                }
            }

            return encryptedData;
        }

        /// <summary>
        /// Only the three AES key sizes in bytes are accepted (16, 24 and 32), so a 20-byte key
        /// returns false.
        /// </summary>
        private static bool AESValidateKeySize(int size)
        {
            if (((size != 32) && (size != 24)) && (size != 16))
            {
                return false;
            }

            return true;
        }
    }
}
