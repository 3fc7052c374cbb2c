/*
 * One log entry for upload, holding the client, source, module, process, thread and message text,
 * with a timestamp taken from the local clock at construction.
 */
using System;
using NLog;

namespace WELSAVO.HTTP.JSON
{
    public class DeviceLogRecord : BaseJsonMessage
    {
        private LogLevel m_Severity;

        public string clientId { get; set; }

        public string source { get; set; }

        public string severity
        {
            // The NLog level is kept privately and serialized through this string in upper case,
            // so LogLevel.Warn becomes WARN; the setter reads level names through
            // LogLevel.FromString.
            get { return m_Severity.ToString().ToUpper(); }
            set { m_Severity = LogLevel.FromString(value); }
        }

        public DateTime timestamp { get; set; }

        public string module { get; set; }

        public string process { get; set; }

        public string thread { get; set; }

        public string message { get; set; }

        public DeviceLogRecord(string client, string src, LogLevel sev, string mdl, string prc, string thrd, string msg)
        {
            clientId = client;
            source = src;
            m_Severity = sev;
            timestamp = DateTime.Now;
            module = mdl;
            process = prc;
            thread = thrd;
            message = msg;
        }
    }
}
