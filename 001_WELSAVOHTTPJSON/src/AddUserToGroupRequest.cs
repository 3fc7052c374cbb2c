/*
 * Builds the body for adding one member to a group. The constructor nests the address as
 * membersList → entity → {address, entityType}, using AddMemberJson and AddMemberEntity, and fixes
 * entityType to the literal USER. Each request built this way carries exactly one member.
 */
using System.Collections.Generic;

namespace WELSAVO.HTTP.JSON
{
    public class AddUserToGroupRequest : BaseJsonMessage
    {
        public List<AddMemberJson> membersList { get; set; }

        public AddUserToGroupRequest(string userAddress)
        {
            AddMemberJson addMember = new AddMemberJson(userAddress);
            membersList = new List<AddMemberJson>();
            membersList.Add(addMember);
        }
    }

    public class AddMemberJson : BaseJsonMessage
    {
        public AddMemberEntity entity { get; set; }

        public AddMemberJson (string address)
        {
            entity = new AddMemberEntity();
            entity.address = address;
            entity.entityType = "USER";
        }
    }

    public class AddMemberEntity : BaseJsonMessage
    {
        public string address { get; set; }

        public string entityType { get; set; }
    }
}
