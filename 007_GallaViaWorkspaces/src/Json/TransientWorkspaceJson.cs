/*
 * Describes a transient workspace as a JSON object, mapping each camel-case key through Newtonsoft
 * attributes onto a property, mostly nullable, so an absent key stays distinct from false or zero.
 * Nested policy, sync and external-data objects are carried as other Json types. Three members
 * start with defaults that remain whenever a deserialized payload omits their keys.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class TransientWorkspaceJson : BaseJson
	{
		[JsonProperty(PropertyName = "hyperlink")]
		public string Hyperlink { get; set; }
		[JsonProperty(PropertyName = "logAccessActionsToFiles")]
		public bool? LogAccessActionsToFiles { get; set; }
		[JsonProperty(PropertyName = "accessLevel")]
		public RoomAccessLevel? AccessLevel { get; set; }
		[JsonProperty(PropertyName = "description")]
		public string Description { get; set; }
		[JsonProperty(PropertyName = "workspacePolicyJson")]
		public OrganizationWorkspacesPolicyJson WorkspacePolicyJson { get; set; }
		[JsonProperty(PropertyName = "explicitRoom")]
		public bool? ExplicitRoom { get; set; }
		[JsonProperty(PropertyName = "creationDate")]
		public DateTime? CreationDate { get; set; }
		[JsonProperty(PropertyName = "uuid")]
		public string Uuid { get; set; }
		[JsonProperty(PropertyName = "explicit")]
		public bool? Explicit { get; set; }
		[JsonProperty(PropertyName = "organizationPolicyJson")]
		public OrganizationPolicyJson OrganizationPolicyJson { get; set; }
		[JsonProperty(PropertyName = "transientWorkspaceExternalDataJson")]
		public TransientWorkspaceExternalDataJson TransientWorkspaceExternalDataJson { get; set; }
		[JsonProperty(PropertyName = "name")]
		public string Name { get; set; }
		[JsonProperty(PropertyName = "id")]
		public string Id { get; set; }
		/// <summary>
		/// Starts as true, so it stays true unless the payload or a caller sets another value.
		/// </summary>
		[JsonProperty(PropertyName = "shared")]
		public bool? Shared { get; set; } = true;
		[JsonProperty(PropertyName = "syncPolicy")]
		public OrganizationSyncPolicyJson SyncPolicy { get; set; }
		[JsonProperty(PropertyName = "deleteDate")]
		public DateTime? DeleteDate { get; set; }
		[JsonProperty(PropertyName = "defaultWorkspaceOrder")]
		public ApiDocumentOrderVDR? DefaultWorkspaceOrder { get; set; } = ApiDocumentOrderVDR.NAME;
		/// <summary>
		/// Initialized empty so callers can add capabilities without a null check; as a set, a
		/// repeated capability is kept once.
		/// </summary>
		[JsonProperty(PropertyName = "roomCapabilities")]
		public HashSet<WorkspaceCapabilityType> RoomCapabilities { get; set; } = new HashSet<WorkspaceCapabilityType>();
	}
}
