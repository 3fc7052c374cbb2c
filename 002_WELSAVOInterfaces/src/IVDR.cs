/*
 * Describes one room: its name, id, access level, sharing, creator, link, capabilities and
 * policies.
 */
using System.Collections.Generic;

namespace WELSAVO.Interfaces
{
    public interface IVDR
    {
        string Name { get; set; }
        int Id { get; set; }
        string ExplicitRoom { get; set; }
        RoomAccessLevel AccessLevel { get; set; }
        string product { get; set; }
        bool Shared { get; set; }
        CreatorInfo Creator { get; set; }
        string Hyperlink { get; set; }
        /// <summary>
        /// These members are get-only, so the implementation supplies them; WSSyncPolicy,
        /// OrganizationPolicy and WorkspacesPolicies use ISyncPolicy, IOrganizationPolicies and
        /// IPolicies.
        /// </summary>
        ISyncPolicy WSSyncPolicy { get; }
        bool PersonalWorkspaceFlag { get; }
        List<RoomCapabilities> Capabilities { get; }
        IExternalRepositoryIdentifier ExternalIdentifier { get; }
        IOrganizationPolicies OrganizationPolicy { get; }
        IPolicies WorkspacesPolicies { get; }
        string externalRepositoryCloudStatus { get; }
    }
}
