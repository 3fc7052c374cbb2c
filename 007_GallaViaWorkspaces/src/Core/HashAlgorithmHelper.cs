/*
 * Creates a SHA-256 hash object, falling back to SHA256CryptoServiceProvider when SHA256.Create
 * throws TargetInvocationException.
 */
using GallaVia.Workspaces.Logger;
using System.Security.Cryptography;

namespace GallaVia.Workspaces.Core
{
    //This class help to make the src its FIPS complaint
    class HashAlgorithmHelper
    {
        public static HashAlgorithm CreateHashAlgorithm()
        {
            try
            {
                return SHA256.Create();
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                WorkspacesLogger.Log.Warn(e, "try to create FIPS complaint Crypto Service Provider");
                return new SHA256CryptoServiceProvider();
            }
        }
    }
}
