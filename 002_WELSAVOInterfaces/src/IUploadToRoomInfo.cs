/*
 * Describes an upload into a room: document type, who is permitted (groups, domains, everyone,
 * ADGroupIds), GUID, paths, tags, file names and key.
 */
using System.Collections.Generic;

namespace WELSAVO.Interfaces
{
    public interface IUploadToRoomInfo : IUploadInfo
    {
        string DocumentType { get; set; }
        bool OpenForAllRoom { get; set; }
        List<string> PermittedGroups { get; set; }
        List<string> PermittedDomains { get; set; }
        bool PermittedEveryone { get; set; }
        string GUID { get; set; }
        string FullPath { get; set; }
        ITags UploadTags { get; set; }
        int DataRoomID { get; set; }
        /// <summary>
        /// DestinationFileName and FileName both exist; nothing here derives one from the other.
        /// </summary>
        string DestinationFileName { get; set; }
        string FileName { get; set; }
        bool UpdateMetaDataOnly { get; set; }
        IUploadKey Key { get; set; }
        DeviceType DeviceType { get; set; }
        List<string> PermittedADGroupIds { get; set; }
    }
}
