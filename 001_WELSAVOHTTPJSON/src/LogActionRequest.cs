/*
 * Describes a logged user action: the application, action type, event date, client date and
 * printer name. The shorter constructors chain to the full one.
 */
using WELSAVO.Interfaces;
using System;

namespace WELSAVO.HTTP.JSON
{
    public class LogActionRequest : BaseJsonMessage
    {
        private LogActionType m_Type;

        /// <summary>
        /// Exposes the action enum as its name; the setter parses it back and throws
        /// ArgumentException for an unrecognized name.
        /// </summary>
        public string type
        {
            get
            {
                return m_Type.ToString();
            }
            set
            {
                m_Type = (LogActionType)Enum.Parse(typeof(LogActionType), value);
            }
        }

        /// <summary>
        /// Calls DateTime.Now twice, so date and clientDate can differ by a few ticks; both values
        /// are local time.
        /// </summary>
        public LogActionRequest(string userApplication, LogActionType type) : this(userApplication, type, DateTime.Now, DateTime.Now, "") { }

        public LogActionRequest(string userApplication, LogActionType type, DateTime date, string printerName = "") : this(userApplication, type, date, DateTime.Now, printerName) { }

        public LogActionRequest(string userApplication, LogActionType type, DateTime date, DateTime clientDate, string printerName = "")
        {
            this.application = userApplication;
            this.m_Type = type;
            this.date = date;
            this.printerName = printerName;
            this.clientDate = clientDate;
        }

        public string application { get; set; }

        public string printerName { get; set; }

        public DateTime date { get; set; }

        public DateTime clientDate { get; set; }
    }
}
