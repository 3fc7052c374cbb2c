/*
 * Checks an XrML document's signature in two steps. CalculateBodyHash takes SHA-1 over the BODY
 * element's outer XML encoded as UTF-16. VerifyXrMLSignature then compares the hash's Base64 form
 * with SIGNATURE/DIGEST/VALUE, and checks SIGNATURE/VALUE against the hash using an RSA key built
 * from the issuer's modulus.
 */
using System;
using System.Xml;
using System.Security.Cryptography;
using Logger = DalmeDex.Engine.ServerInterop.Logger;
using System.Runtime.InteropServices;
using System.Text;
using System.Linq;
using DalmeDex.Engine.ServerInterop;


namespace GarriRex.Utils
{
    [ComVisible(false)]
    public class XrMLSignTool
    {
        private const string SIGNATURE_DIGEST_XPATH = ".//SIGNATURE/DIGEST/VALUE";
        private const string ISSUER_MOD_XPATH = ".//BODY/ISSUER/PUBLICKEY/PARAMETER[@name='modulus']/VALUE";
        private const string SIGNATURE_VALUE_XPATH = ".//SIGNATURE/VALUE";

        private static readonly string SHA1_OID = CryptoConfig.MapNameToOID("SHA1");

        /// <summary>
        /// Verify whether the XrML Signature is valid or not, return a list of errors
        /// </summary>
        static public string VerifyXrMLSignature(XmlNode xrml, out bool verified)
        {
            // The returned error text and verified are separate results: a plain RSA mismatch
            // leaves the text empty with verified false, so callers need both.
            string err = string.Empty;
            verified = false;

            try
            {
                byte[] bodyHash;
                string bodyHashBase64;
                CalculateBodyHash(xrml, out bodyHash, out bodyHashBase64);

                string signatureDigest = xrml.SelectSingleNode(SIGNATURE_DIGEST_XPATH).InnerText;

                if (signatureDigest != bodyHashBase64)
                {
                    err += string.Format("Signature hash and calculated hash don't match, signature: {0}, calculated: {1}", signatureDigest, bodyHashBase64);
                    return err;
                }

                string issuerMod = xrml.SelectSingleNode(ISSUER_MOD_XPATH).InnerText;

                // modify issuer mod by deleting 0 elements
                byte[] issuerModInBytes = Convert.FromBase64String(issuerMod);
                // The modulus is read as least-significant byte first. Reversing gives the
                // big-endian order RSAParameters expects, and leading zeros are then dropped; for
                // example, 01 02 00 becomes 02 01.
                issuerModInBytes = issuerModInBytes.Reverse().ToArray().SkipWhile(x => x == 0x00).ToArray();

                string signatureValue = xrml.SelectSingleNode(SIGNATURE_VALUE_XPATH).InnerText;
                byte[] signature = Convert.FromBase64String(signatureValue);

                using (RSACryptoServiceProvider rsa1 = new RSACryptoServiceProvider())
                {
                    // The exponent comes from the export of the newly created key; only the
                    // modulus is replaced.
                    var parameters = rsa1.ExportParameters(false);
                    parameters.Modulus = issuerModInBytes;
                    rsa1.ImportParameters(parameters);

                    verified = rsa1.VerifyHash(bodyHash, SHA1_OID, signature);
                }
            }
            catch (Exception ex)
            {
                err += string.Format("Failed to verify XrML signature. exMsg='{0}'.\n", ex.Message);
            }
            return err;
        }

        /// <summary>
        /// Calculate the body hash and return them in output.
        /// </summary>
        /// <param name="xrml">Source xml</param>
        /// <param name="hash">Output hash value in bytes.</param>
        /// <param name="hashBase64">Output hash value in base64.</param>
        static void CalculateBodyHash(XmlNode xrml, out byte[] hash, out string hashBase64)
        {
            string outterXml = xrml.SelectSingleNode(".//BODY").OuterXml;
            // The hash covers the UTF-16 bytes of the serialized BODY, so any change to its XML
            // text, whitespace included, changes the digest.
            byte[] byteXml = Encoding.Unicode.GetBytes(outterXml);

            using (SHA1 sha1 = new SHA1CryptoServiceProvider())
            {
                hash = sha1.ComputeHash(byteXml);
            }

            hashBase64 = Convert.ToBase64String(hash);
        }
    }
}
