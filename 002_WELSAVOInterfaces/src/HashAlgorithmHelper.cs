/*
 * Creates the program's SHA-256 hasher by calling SHA256.Create() first. If that throws
 * TargetInvocationException, it logs a warning and returns a SHA256CryptoServiceProvider instead,
 * and callers get either one through the HashAlgorithm base type.
 */
using System.Security.Cryptography;

namespace WELSAVO.Interfaces
{
    /// <summary>
    /// Because of WinFips doesn't support MD5 and SHA1
    /// </summary>
    public class HashAlgorithmHelper
    {
        public static HashAlgorithm CreateHashAlgorithm()
        {
            try
            {
                return SHA256.Create();
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                Logger.Log.WarnException("try to create FIPS complaint Crypto Service Provider", ex);
                return new SHA256CryptoServiceProvider();
            }
        }
    }
}
