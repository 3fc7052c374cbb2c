/*
 * Records a device event: the device type, the action, a version string and a device id, each kept
 * in a private field behind a public property. The two enum fields surface as their names, while
 * the string fields pass through unchanged.
 */
using WELSAVO.Interfaces;
using System;

namespace WELSAVO.HTTP.JSON
{
    public class LogDeviceRequest : BaseJsonMessage
    {
        public LogDeviceRequest(DeviceType type, DeviceAction action, string version, string deviceId)
        {
            m_DeviceType = type;
            m_DeviceAction = action;
            m_Version = version;
            m_DeviceId = deviceId;
        }

        private DeviceType m_DeviceType;
        private DeviceAction m_DeviceAction;
        private string m_Version;
        private string m_DeviceId;

        public string deviceType
        {
            get
            {
                return m_DeviceType.ToString();
            }
            // Enum.Parse accepts a member name, e.g. "PC" gives DeviceType.PC, and also a numeric
            // string; a name that is not a member throws ArgumentException.
            set
            {
                m_DeviceType = (DeviceType)Enum.Parse(typeof(DeviceType), value);
            }
        }

        public string deviceAction
        {
            get
            {
                return m_DeviceAction.ToString();
            }
            set
            {
                m_DeviceAction = (DeviceAction)Enum.Parse(typeof(DeviceAction), value);
            }
        }

        public string version
        {
            get
            {
                return m_Version;
            }
            set
            {
                m_Version = value;
            }
        }

        public string deviceId
        {
            get
            {
                return m_DeviceId;
            }
            set
            {
                m_DeviceId = value;
            }
        }
    }
}
