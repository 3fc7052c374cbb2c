namespace LeanManagedUtils
{
    using System;

    /// <summary>
    /// Copies the UTF-16 code units of a string to bytes and back without an Encoding, so any
    /// even-length byte array (cipher text included) survives the round trip unchanged.
    /// </summary>
    public static class LeanStringUtils
    {
        public static byte[] GetBytes(string str)
        {
            byte[] bytes = new byte[str.Length * sizeof(char)];
            Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        public static string GetString(byte[] bytes)
        {
            char[] chars = new char[bytes.Length / sizeof(char)];
            Buffer.BlockCopy(bytes, 0, chars, 0, chars.Length * sizeof(char));
            return new string(chars);
        }
    }
}
