namespace LeanManagedUtils.Logging
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Severity of a record, numbered as NLog's levels (the reader passes it to
    /// LogLevel.FromOrdinal).
    /// </summary>
    public enum ProxyLogLevel : uint
    {
        Trace = 0,
        Debug = 1,
        Info = 2,
        Warn = 3,
        Error = 4,
        Fatal = 5
    }

    /// <summary>
    /// One log record in a mailslot message: LoggerName, TimeSent, LogLevel, Message, in that
    /// order; strings as a 32-bit byte count and UTF-16 bytes, the time as a SYSTEMTIME, the level
    /// as a 32-bit number.
    /// </summary>
    public class ProxyLogEntry
    {
        public string LoggerName { get; set; }
        public DateTime TimeSent { get; set; }
        public ProxyLogLevel LogLevel { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Takes the next message of size bytes from the mailslot; false when nothing could be
        /// read or the message is not a record.
        /// </summary>
        public bool Read(MailSlot mailslot, int size)
        {
            NativeDeserializer deserializer = new NativeDeserializer();
            if (!deserializer.ReadFrom(mailslot, size))
            {
                return false;
            }
            using (deserializer)
            {
                try
                {
                    LoggerName = deserializer.DeserializeString();
                    TimeSent = deserializer.DeserializeDateTime();
                    LogLevel = (ProxyLogLevel)deserializer.DeserializeUInt32();
                    Message = deserializer.DeserializeString();
                    return true;
                }
                catch (ArgumentException)
                {
                    return false;
                }
            }
        }

        internal byte[] Serialize()
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                WriteString(writer, LoggerName);
                writer.Write(StructToBytes(new NativeTypes.SYSTEMTIME(TimeSent)));
                writer.Write((uint)LogLevel);
                WriteString(writer, Message);
                writer.Flush();
                return stream.ToArray();
            }
        }

        private static void WriteString(BinaryWriter writer, string value)
        {
            byte[] bytes = Encoding.Unicode.GetBytes(value ?? string.Empty);
            writer.Write((uint)bytes.Length);
            writer.Write(bytes);
        }

        private static byte[] StructToBytes<T>(T value) where T : struct
        {
            byte[] bytes = new byte[Marshal.SizeOf(typeof(T))];
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(value, handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                handle.Free();
            }
            return bytes;
        }
    }
}
