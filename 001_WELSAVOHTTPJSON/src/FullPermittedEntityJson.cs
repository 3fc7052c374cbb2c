/*
 * Deserializes a permitted entity with its full details: name, id, expiration, the default-entity
 * flag, the print, edit, copy and spotlight permissions, members and an identifier. These sit on
 * top of the address and entity type it inherits from PermittedEntityJson.
 */
using System;
using System.Web.Script.Serialization;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class FullPermittedEntityJson : PermittedEntityJson, IPermittedEntity
    {
        RoomRole m_Role;

        public string name { get; set; }

        public int expirationDays { get; set; }

        public bool isDefaultEntity { get; set; }

        public DateTime expirationDate { get; set; }

        public int id { get; set; }

        public bool permissionPrint { get; set; }

        public bool permissionEdit { get; set; }

        public bool permissionCopyPaste { get; set; }

        public bool permissionSpotlight { get; set; }

        /// <summary>
        /// The room role is stored as an enum and exchanged as its name; parsing is case-sensitive,
        /// and an unknown or null name throws.
        /// </summary>
        public string role {
            get { return m_Role.ToString(); }
            set { m_Role = (RoomRole) Enum.Parse(typeof (RoomRole), value, false); }
        }

        public void AddTags(ITags moreTags)
        {
        }

        /// <summary>
        /// JavaScriptSerializer needs this parameterless constructor to create the object during
        /// deserialization.
        /// </summary>
        public FullPermittedEntityJson() { }

        public static FullPermittedEntityJson CreateFromJson(string responseJson)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Deserialize<FullPermittedEntityJson>(responseJson);
        }

        public Members members { get; set; }

        public string identifier { get; set; }
    }
}
