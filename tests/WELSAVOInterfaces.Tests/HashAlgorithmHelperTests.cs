using System;
using System.Text;
using Xunit;
using WELSAVO.Interfaces;

namespace WELSAVOInterfaces.Tests
{
    public class HashAlgorithmHelperTests
    {
        /// <summary>The upload and download hashes are SHA-256: the FIPS 180-2 digests of "" and "abc".</summary>
        [Theory]
        [InlineData("", "E3B0C44298FC1C149AFBF4C8996FB92427AE41E4649B934CA495991B7852B855")]
        [InlineData("abc", "BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD")]
        public void CreateHashAlgorithm_HashesWithSha256(string text, string digest)
        {
            using (var hash = HashAlgorithmHelper.CreateHashAlgorithm())
            {
                byte[] result = hash.ComputeHash(Encoding.ASCII.GetBytes(text));

                Assert.Equal(256, hash.HashSize);
                Assert.Equal(digest, BitConverter.ToString(result).Replace("-", ""));
            }
        }
    }
}
