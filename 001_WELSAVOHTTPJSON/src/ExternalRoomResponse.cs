/*
 * Plain holder for an external room's id, connection state and external data, implementing
 * IExternalRoomResponse.
 */
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class ExternalRoomResponse : IExternalRoomResponse
    {
        public string ExternalId { get; set; }
        public bool IsConnected { get; set; }
        public IExternalData ExternalData { get; set; }
    }
}
