using System;
using System.Collections.Generic;
using System.Linq;
using WELSAVO.HTTP.JSON;
using WELSAVO.Interfaces;
using Xunit;

namespace WELSAVOHTTPJSON.Tests
{
    public class WireMessageTests
    {
        [Fact]
        public void RequestSerialisesLocalDatesWithoutOffsetColonAndDropsNullsAndEmptyLists()
        {
            DateTime now = DateTime.Now;
            var date = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, DateTimeKind.Local);
            string offset = date.ToString("zzz").Replace(":", "");

            string iso = date.ToString("yyyy-MM-ddTHH:mm:ss") + offset;

            string json = new LogActionRequest("SYNC", LogActionType.PRINT, date, date, null).ToString();

            Assert.Equal("{\"type\":\"PRINT\",\"application\":\"SYNC\",\"date\":\"" + iso + "\",\"clientDate\":\"" + iso + "\"}", json);
            Assert.Equal("{\"externalRepository\":\"CIFS\"}", new TranslateToIDsRequest(null, ExternalRepository.CIFS).ToString());
        }

        [Fact]
        public void ResponseIsParsedFromServerJson()
        {
            var response = new ListRoomsResponse(
                "{\"items\":[{\"id\":\"42\",\"name\":\"Sales\",\"accessLevel\":\"CONTRIBUTOR\"," +
                "\"RoomCapabilities\":[\"UPLOAD_DOCUMENT\",\"NOT_A_CAPABILITY\",\"VIEW_ROOM\"]}],\"total\":\"1\"}");

            RoomInfo room = response.RoomsInfo.rooms.Single();
            Assert.Equal(42, room.Id);
            Assert.Equal("Sales", room.Name);
            Assert.Equal(RoomAccessLevel.CONTRIBUTOR, room.AccessLevel);
            Assert.Equal(new List<RoomCapabilities> { RoomCapabilities.UPLOAD_DOCUMENT, RoomCapabilities.VIEW_ROOM }, room.Capabilities);
        }

        [Theory]
        [InlineData("{\"a\":1,\"b\":{\"c\":[1,2]}}", "{\"b\":{\"c\":[1,2]},\"a\":1}", true)]
        [InlineData("{\"a\":1,\"b\":{\"c\":[1,2]}}", "{\"a\":1,\"b\":{\"c\":[2,1]}}", false)]
        [InlineData("{\"a\":\"x\"}", "{\"a\":\"y\"}", false)]
        [InlineData("{\"a\":1}", "{\"a\":1,\"b\":2}", false)]
        public void JsonEqualsIgnoresKeyOrderOnly(string first, string second, bool expected)
        {
            Assert.Equal(expected, BaseJsonMessage.JsonEquals(first, second));
        }
    }
}
