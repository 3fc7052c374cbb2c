/*
 * Parses a list of rooms under "items", with MaxJsonLength lifted to Int32.MaxValue so long room
 * lists parse.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class GetSyncRoomResponse
    {
        public List<RoomInfo> items { get; set; }

        public static GetSyncRoomResponse CreateFromJson(string json)
        {
            var serializer = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue };
            
            return serializer.Deserialize<GetSyncRoomResponse>(json);
        }
    }   
}
