namespace LeanManagedUtils
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Native structures that travel in messages between processes.
    /// </summary>
    public static class NativeTypes
    {
        /// <summary>
        /// The Win32 SYSTEMTIME layout: eight 16-bit fields, 16 bytes. Log records carry the
        /// sender's local time in it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;

            public SYSTEMTIME(DateTime time)
            {
                wYear = (ushort)time.Year;
                wMonth = (ushort)time.Month;
                wDayOfWeek = (ushort)time.DayOfWeek;
                wDay = (ushort)time.Day;
                wHour = (ushort)time.Hour;
                wMinute = (ushort)time.Minute;
                wSecond = (ushort)time.Second;
                wMilliseconds = (ushort)time.Millisecond;
            }

            /// <summary>
            /// wDayOfWeek is ignored; an all-zero structure throws ArgumentOutOfRangeException.
            /// </summary>
            public DateTime GetAsDateTime()
            {
                return new DateTime(wYear, wMonth, wDay, wHour, wMinute, wSecond, wMilliseconds, DateTimeKind.Local);
            }
        }
    }
}
