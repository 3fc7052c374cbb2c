/*
 * Request bodies for creating and renaming a workspace. All three CreateWSRequest constructors fix
 * product to the literal VDR and differ in what else they set. The first sets a workspace type
 * with a copied admin list, the second a personal flag with one admin, and the third an external
 * repository identifier with type EXTERNAL_WORKSPACE and renaming disallowed. Members a
 * constructor leaves unset stay null and are dropped by ToString.
 */
using System.Collections.Generic;

namespace WELSAVO.HTTP.JSON
{
    public class CreateWSRequest : BaseJsonMessage
    {
        public string name { get; set; }
        public string description { get; set; }
        public string product { get; set; }
        public List<string> administrators { get; set; }
        public bool renameIfExists { get; set; }
        /// <summary>
        /// Nullable so that a constructor which does not set it leaves null, which ToString removes
        /// instead of sending false.
        /// </summary>
        public bool? personalWorkspace { get; set; }
        public ExternalRepositoryIdentifier externalRepositoryIdentifier { get; set; }
        public string externalRepositoryUuid { get; set; }
        public string workspaceType { get; set; }

        public CreateWSRequest(string roomName, string desc, List<string> admins, string wsType, bool allowRename = true)
        {
            name = roomName;
            description = desc;
            product = "VDR";
            // The list is copied, so later changes to the caller's admins do not reach this
            // request; the third constructor keeps the caller's list instead.
            administrators = new List<string>(admins);
            renameIfExists = allowRename;
            workspaceType = wsType;
        }

        public CreateWSRequest(string roomName, string desc, string admin, bool isPersonal, bool allowRename)
        {
            name = roomName;
            description = desc;
            product = "VDR";
            administrators = new List<string>{admin};
            renameIfExists = allowRename;
            personalWorkspace = isPersonal;
        }

        public CreateWSRequest(string roomName, string desc, List<string> admins, ExternalRepositoryIdentifier externalIdentifier)
        {
            name = roomName;
            description = desc;
            product = "VDR";
            administrators = admins;
            renameIfExists = false;
            personalWorkspace = false;
            externalRepositoryIdentifier = externalIdentifier;
            workspaceType = "EXTERNAL_WORKSPACE";
        }
    }

    public class RenameWSRequest : BaseJsonMessage
    {
        public string name { get; set; }

        public bool renameIfExists { get; set; }

        /// <summary>
        /// renameIfExists defaults to true when the caller passes only a name.
        /// </summary>
        public RenameWSRequest(string roomName, bool allowRename = true)
        {
            name = roomName;
            renameIfExists = allowRename;
        }
    }
}
