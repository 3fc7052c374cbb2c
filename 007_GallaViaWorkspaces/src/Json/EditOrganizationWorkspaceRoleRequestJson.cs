/*
 * Carries a workspace role to edit, identified by its uuid, with its acronym, name, description
 * and a set of capability enum values. The capability set starts empty and holds each value once,
 * so the same capability sent twice reads back as one entry.
 */
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EditOrganizationWorkspaceRoleRequestJson : BaseJson
    {
		/// <summary>
		/// acronym
		/// </summary>
		[JsonProperty(PropertyName = "acronym")]
        public string Acronym { get; set; }

		/// <summary>
		/// name
		/// </summary>
		[JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

		/// <summary>
		/// description
		/// </summary>
		[JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

		/// <summary>
		/// workspace role uuid
		/// </summary>
		[JsonProperty(PropertyName = "uuid")]
        public string Uuid { get; set; }

        /// <summary>
        /// roomCapabilities
        /// </summary>
        [JsonProperty(PropertyName = "roomCapabilities")]
        public HashSet<WorkspaceCapabilityType> RoomCapabilities { get; set; } = new HashSet<WorkspaceCapabilityType>();

        public EditOrganizationWorkspaceRoleRequestJson() { }
    }
}
