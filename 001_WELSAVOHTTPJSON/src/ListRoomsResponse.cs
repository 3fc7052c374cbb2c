/*
 * Maps room records from JSON onto RoomInfo and wraps lists of them in RoomsInfo for
 * ListRoomsResponse. RoomInfo keeps raw JSON values in lower-case fields and exposes typed views
 * through IVDR. Those views convert on every read, so a malformed value fails when it is read, not
 * when it is parsed.
 */
using System;
using System.Collections.Generic;
using WELSAVO.Interfaces;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class RoomInfo : WELSAVO.Interfaces.IVDR
    {
        /// <summary>
        /// These defaults apply to a room whose JSON lacks the keys; the "-1" id still parses as an
        /// int through Id.
        /// </summary>
        public string id = "-1";
        public string name = "";
        public string explicitRoom = "true";
        public string accessLevel = string.Empty;
        public SyncPolicyResponse syncPolicy = new SyncPolicyResponse();
        public ExternalRepositoryIdentifier externalIdentifier;
        public OrganizationPolicies organizationPolicyJson;

        public RoomInfo(string ID, string Name)
        {
            id = ID;
            name = Name;
        }

        public RoomInfo()
        {
        }

        public override string ToString()
        {
            return name;
        }

        public string product{ get; set; }

        public CreatorInfo Creator { get; set; }

        public string Hyperlink { get; set; }

        public bool PersonalWorkspaceFlag { get; set; }

        public List<string> RoomCapabilities { get; set; }

        public Policies workspacesPolicy { get; set; }

        public IPolicies WorkspacesPolicies {
            get { return workspacesPolicy; }
        }

        /// <summary>
        /// RoomCapabilities names both the string list property and the enum type: the foreach
        /// walks the list, while typeof and the cast use the enum. Each read builds a new list and
        /// drops unknown names, and a null list throws.
        /// </summary>
        public List<RoomCapabilities> Capabilities {
            get
            {
                List<RoomCapabilities> caps = new List<RoomCapabilities>();
                foreach (string capability in RoomCapabilities)
                {
                    if (Enum.IsDefined(typeof(RoomCapabilities), capability))
                    {
                        RoomCapabilities cap = (RoomCapabilities)Enum.Parse(typeof(RoomCapabilities), capability);
                        caps.Add(cap);
                    }
                }

                return caps;
            }
        }

        public string externalRepositoryCloudStatus { get; set; }

        public IOrganizationPolicies OrganizationPolicy
        {
            get { return organizationPolicyJson; }
        }

        public ISyncPolicy WSSyncPolicy
        {
            get { return syncPolicy; }
        }

        public IExternalRepositoryIdentifier ExternalIdentifier
        {
            get { return externalIdentifier; }
        }

        public static RoomInfo CreateFromJson(string json)
        {
            var serializer = new JavaScriptSerializer();
            return serializer.Deserialize<RoomInfo>(json);
        }

        public int Id
        {
            // int.Parse throws on an empty or non-numeric id; the setter stores the number as
            // text, so 42 becomes "42".
            get { return int.Parse(id); }
            set { id = value.ToString(); }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string ExplicitRoom
        {
            get { return explicitRoom; }
            set { explicitRoom = value; }
        }

        public bool Shared { get; set; }

        public RoomAccessLevel AccessLevel
        {
            get
            {
                // Parsed on each read; the default empty accessLevel throws ArgumentException for
                // a room whose JSON lacked that key.
                return (RoomAccessLevel)Enum.Parse(typeof(RoomAccessLevel), accessLevel);
            }
            set
            {
                accessLevel = value.ToString();
            }
        }
    }

    public class RoomsInfo
    {
        /// <summary>
        /// rooms and items are one list under two names, so JSON using either key lands in the same
        /// collection.
        /// </summary>
        public List<RoomInfo> rooms = new List<RoomInfo>();

        public string total = "-1";
        public List<RoomInfo> items
        {
            get { return rooms; }
            set { rooms = value; }
        }
    }

    public class ListRoomsResponse
    {
        public RoomsInfo RoomsInfo = new RoomsInfo();

        /// <summary>
        /// Unlike GetDocumentsListResponse, parse errors here reach the caller.
        /// </summary>
        public ListRoomsResponse(string json)
        {
            var serializer = new JavaScriptSerializer();
            serializer.MaxJsonLength = Int32.MaxValue;
            RoomsInfo = serializer.Deserialize<RoomsInfo>(json);
        }
    }
}
