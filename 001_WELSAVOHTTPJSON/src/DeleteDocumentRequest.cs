/*
 * Carries a delete request for a list of document guids, with a force flag, a message and the
 * requesting device type.
 */
using WELSAVO.Interfaces;
using System;
using System.Collections.Generic;

namespace WELSAVO.HTTP.JSON
{
    public class DeleteDocumentRequest : BaseJsonMessage
    {
        private DeviceType m_DeviceType;
        public DeleteDocumentRequest(List<string> docs, bool force, string mes, DeviceType dt)
        {
            documentGuids = docs;
            forceAction = force;
            message = mes;
            m_DeviceType = dt;
        }

        public List<string> documentGuids { get; set; }

        public bool forceAction { get; set; }

        public string message { get; set; }

        /// <summary>
        /// Exposes the enum as its name, e.g. DeviceType.PC reads "PC"; the setter parses a name
        /// back and throws on an unknown one.
        /// </summary>
        public string deviceType
        {
            get
            {
                return m_DeviceType.ToString();
            }
            set
            {
                m_DeviceType = (DeviceType)Enum.Parse(typeof(DeviceType), value);
            }
        }
    }
}
