/*
 * Holds what an external submit carries: the documents' data, a target folder, a room, a
 * repository and a device type.
 */
using System.Collections.Generic;

namespace WELSAVO.Interfaces
{
    public interface IExternalSubmitInfo
    {
        List<IExternalDocCreationData> DocumentsData { get; set; }
        long? FolderId { get; set; }
        int Room { get; set; }
        ExternalRepository Repository { get; set; }
        DeviceType DeviceType { get; set; }
    }
}
