/*
 * Request body for creating several folders in one room at once. The constructor stores the
 * repository and device enums as their names through ToString, so the JSON carries strings, and it
 * keeps the folder path list as passed.
 */
using System.Collections.Generic;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class BulkExternalFolderCreateRequest : BaseJsonMessage
    {
        public int roomId { get; private set; }
        public string externalRepository { get; private set; }
        public string deviceType { get; private set; }
        public List<string> foldersPath { get; private set; }

        public BulkExternalFolderCreateRequest(int room, ExternalRepository repo, DeviceType dt, List<string> folders)
        {
            roomId = room;
            externalRepository = repo.ToString();
            deviceType = dt.ToString();
            foldersPath = folders;
        }
    }
}
