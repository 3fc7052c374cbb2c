using Xunit;

namespace LeanManagedUtils.Tests
{
    public class SmallHelpersTests
    {
        [Fact]
        public void CacheItemDictionary_AbsentKeyReadsAsNull_RemovedKeyIsGone()
        {
            using (var cache = new CacheItemDictionary<string, string>())
            {
                Assert.Null(cache["a.docx"]);
                cache["a.docx"] = "doc-1";
                Assert.Equal("doc-1", cache["a.docx"]);
                cache.Remove("a.docx");
                string value;
                Assert.False(cache.TryGetValue("a.docx", out value));
            }
        }

        [Theory]
        [InlineData(new byte[] { 0x41, 0x00, 0xE9, 0x00 })]
        [InlineData(new byte[] { 0x00, 0xD8, 0xFF, 0x00, 0x10, 0x80 })]
        public void LeanStringUtils_RoundTripsAnyEvenLengthBytes(byte[] bytes)
        {
            Assert.Equal(bytes, LeanStringUtils.GetBytes(LeanStringUtils.GetString(bytes)));
        }
    }
}
