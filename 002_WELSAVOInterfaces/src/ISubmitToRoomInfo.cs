/*
 * Holds the base submit data: target room id, content and document GUIDs, device type and last
 * write time.
 */
using System;

namespace WELSAVO.Interfaces
{
    public interface ISubmitToRoomInfo
    {
        int DataRoomID { get; set; }
        string ContentGuid { get; set; }
        string DocumentGuid { get; set; }
        DeviceType DeviceType { get; set; }
        DateTime LastWriteTime { get; set; }
    }
}
