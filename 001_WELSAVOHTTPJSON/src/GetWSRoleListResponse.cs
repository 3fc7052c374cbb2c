/*
 * Deserializes a list of roles, each with a uuid, name, description, acronym, its room
 * capabilities and a built-in flag.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class RoleList
    {
        public string uuid { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string acronym { get; set; }
        public List<RoomCapabilities> roomCapabilities { get; set; }
        public bool isBuiltIn { get; set; }
    }

    /// <summary>
    /// Orders roles by name using invariant-culture rules and ignoring case, so it can sort the
    /// items list; for example, admin sorts before Viewer.
    /// </summary>
    public class RoleListComparer : IComparer<RoleList>
    {
        public int Compare(RoleList x, RoleList y)
        {
            return string.Compare(x.name, y.name, System.StringComparison.InvariantCultureIgnoreCase);
        }
    }

    public class GetWSRoleListResponse
    {
        public List<RoleList> items;

        public static GetWSRoleListResponse CreateFromJson(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            return serializer.Deserialize<GetWSRoleListResponse>(json);
        }
    }
}
