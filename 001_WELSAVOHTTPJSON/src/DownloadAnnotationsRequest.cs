/*
 * Requests annotations for the listed user addresses; deviceType is a public text field preset to
 * the name of DeviceType.PC.
 */
using System.Collections.Generic;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class DownloadAnnotationsRequest : BaseJsonMessage
    {
        public List<string> userAddressesAnnotationsToDownload { get; set; }

        public string deviceType = DeviceType.PC.ToString();

        public DownloadAnnotationsRequest(List<string> users)
        {
            userAddressesAnnotationsToDownload = users;
        }
    }
}
