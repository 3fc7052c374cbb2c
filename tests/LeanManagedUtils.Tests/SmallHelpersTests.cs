using Xunit;

namespace LeanManagedUtils.Tests
{
    public class SmallHelpersTests
    {
        [Theory]
        [InlineData(new byte[] { 0x41, 0x00, 0xE9, 0x00 })]
        [InlineData(new byte[] { 0x00, 0xD8, 0xFF, 0x00, 0x10, 0x80 })]
        public void LeanStringUtils_RoundTripsAnyEvenLengthBytes(byte[] bytes)
        {
            Assert.Equal(bytes, LeanStringUtils.GetBytes(LeanStringUtils.GetString(bytes)));
        }
    }
}
