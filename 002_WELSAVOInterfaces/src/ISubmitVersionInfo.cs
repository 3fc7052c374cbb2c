/*
 * Adds a version GUID to the room submit data of ISubmitToRoomInfo.
 */
namespace WELSAVO.Interfaces
{
    public interface ISubmitVersionInfo : ISubmitToRoomInfo
    {
        string VersionGuid { get; set; }
    }
}
