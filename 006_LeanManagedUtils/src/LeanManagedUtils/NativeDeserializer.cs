/*
 * Decodes fields from one binary message held in a MemoryStream. A ReadFrom overload must fill the
 * buffer first, from a mail slot or from a stream. The Deserialize methods then read the fields
 * one after another in the order they were written: 4-byte unsigned integers in machine byte
 * order, UTF-16 strings with a byte-count prefix, and 16-byte SYSTEMTIME blocks.
 */
namespace LeanManagedUtils
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    internal class NativeDeserializer : IDisposable
    {
        private MemoryStream m_buffer;

        /// <summary>
        /// Pins the array so the GC cannot move it while PtrToStructure copies from its address;
        /// finally releases the pin even if marshalling throws.
        /// </summary>
        private static T BytesToStruct<T>(ref byte[] rawData) where T: struct
        {
            T local;
            local = default(T);
            GCHandle handle = GCHandle.Alloc(rawData, GCHandleType.Pinned);
            try {
                local = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            }
            finally {
                handle.Free();
            }
            return local;
        }

        public string DeserializeString()
        {
            uint length = this.DeserializeUInt32();
            long remaining = Math.Max(this.m_buffer.Length - this.m_buffer.Position, 0L);
            // The prefix counts bytes and is clamped to what remains; a prefix of 10 with 6 bytes
            // left reads 6 bytes, or 3 characters.
            int count = (int)Math.Min((long)length, remaining);
            byte[] buffer = new byte[count];
            this.m_buffer.Read(buffer, 0, count);
            // Strips trailing '\0' characters, such as a written null terminator.
            return Encoding.Unicode.GetString(buffer).TrimEnd(new char[1]);
        }

        public uint DeserializeUInt32()
        {
            int count = 4;
            byte[] buffer = new byte[count];
            // With fewer than 4 bytes left, the missing bytes stay zero.
            this.m_buffer.Read(buffer, 0, count);
            return BitConverter.ToUInt32(buffer, 0);
        }

        public DateTime DeserializeDateTime()
        {
            // 16 bytes is the size of SYSTEMTIME, eight 16-bit fields.
            byte[] buffer = new byte[0x10];
            this.m_buffer.Read(buffer, 0, buffer.Length);
            return BytesToStruct<NativeTypes.SYSTEMTIME>(ref buffer).GetAsDateTime();
        }

        public bool ReadFrom(MailSlot mailslot, int msgSize)
        {
            if (!mailslot.IsReady || !mailslot.CanRead)
            {
                return false;
            }
            // Replaces m_buffer with whatever the mail slot's Read yields.
            return mailslot.Read(msgSize, out this.m_buffer);
        }

        public bool ReadFrom(Stream input, int msgSize)
        {
            try
            {
                byte[] buffer = new byte[msgSize];
                int offset = 0;
                // Stream.Read may return fewer bytes than asked, so the loop repeats until msgSize
                // bytes arrive; a 0 return means the stream ended early.
                while (offset < msgSize)
                {
                    int read = input.Read(buffer, offset, msgSize - offset);
                    if (read == 0)
                    {
                        return false;
                    }
                    offset += read;
                }
                this.m_buffer = new MemoryStream(buffer);
                return true;
            }
            catch (Exception)
            {
                // Any exception, including one from a negative msgSize, gives false and leaves the
                // previous buffer in place.
                return false;
            }
        }

        public long Length
        {
            get
            {
                // The total message size, not the bytes still unread.
                return this.m_buffer.Length;
            }
        }

        public void Dispose()
        {
            // m_buffer stays null until a ReadFrom call succeeds.
            if (this.m_buffer != null)
            {
                this.m_buffer.Dispose();
            }
        }
    }
}
