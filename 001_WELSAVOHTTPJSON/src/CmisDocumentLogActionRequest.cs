/*
 * Request body recording an action on a document in a room. The action type is kept as an enum in
 * a private field, which the serializer skips, and is exposed through the string property type, so
 * the JSON carries the enum name. The shorter constructors chain to the full one: missing
 * timestamps get the current local time and a missing printer name gets an empty string.
 */
using System;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class CmisDocumentLogActionRequest : BaseJsonMessage
    {
        private LogActionType m_Type;

        public string application { get; set; }

        public string printerName { get; set; }

        public string documentPath { get; set; }

        public string roomGuid { get; set; }

        public DateTime date { get; set; }

        public DateTime clientDate { get; set; }

        public string type
        {
            get { return m_Type.ToString(); }
            // Parsing is case-sensitive, and an unknown name throws.
            set { m_Type = (LogActionType)Enum.Parse(typeof(LogActionType), value); }
        }

        public CmisDocumentLogActionRequest(string roomGuid, string documentPath, string userApplication, LogActionType type) :
            this(roomGuid, documentPath, userApplication, type, DateTime.Now, DateTime.Now, "")
        {
        }

        public CmisDocumentLogActionRequest(string roomGuid, string documentPath, string userApplication, LogActionType type, DateTime date, string printerName = "") :
            this(roomGuid, documentPath, userApplication, type, date, DateTime.Now, printerName)
        {
        }

        public CmisDocumentLogActionRequest(string roomGuid, string documentPath, string userApplication, LogActionType type, DateTime date, DateTime clientDate, string printerName = "")
        {
            this.roomGuid = roomGuid;
            this.documentPath = documentPath;
            application = userApplication;
            m_Type = type;
            this.date = date;
            this.printerName = printerName;
            this.clientDate = clientDate;
        }

    }
}
