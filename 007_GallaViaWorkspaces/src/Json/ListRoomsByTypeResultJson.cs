/*
 * One room entry returned by a rooms-by-type listing. It bundles identity, descriptive text,
 * counts and sizes, dates, pin and star state, deletion details, access level and capabilities,
 * plus nested objects for external repository and SharePoint data. Most properties have no
 * initializer, so anything the JSON omits reads as null; only ActualAdmins, ProtectorEnabled and
 * RoomCapabilities have defaults.
 */
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class ListRoomsByTypeResultJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "logAccessActionsToFiles")]
      public Boolean? LogAccessActionsToFiles
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "updateDate")]
      public DateTime? UpdateDate
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "containsFolders")]
      public Boolean? ContainsFolders
      { get; set; }
      /// <summary>
      /// Folder and file counts are Int32? while TotalFilesSize is Int64?, so a total size beyond
      /// Int32.MaxValue still deserializes.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "totalFoldersCount")]
      public Int32? TotalFoldersCount
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "description")]
      public string Description
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "explicitRoom")]
      public Boolean? ExplicitRoom
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "externalRepositoryCloudStatus")]
      public Enums.ExternalRepositoryCloudStatus? ExternalRepositoryCloudStatus
      { get; set; }
      /// <summary>
      /// Sharepoint, ExternalSiteDataJson, ExternalRepositoryData and ExternalIdentifier are nested
      /// objects that stay null when their keys are absent.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "sharepoint")]
      public SharepointRoomJson Sharepoint
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "externalSiteDataJson")]
      public ExternalSiteDataJson ExternalSiteDataJson
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "totalFilesSize")]
      public Int64? TotalFilesSize
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "uuid")]
      public string Uuid
      { get; set; }
      /// <summary>
      /// OrigianlForcePinState and ForcePin are separate nullable flags; this class does not relate
      /// one to the other.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "origianlForcePinState")]
      public Boolean? OrigianlForcePinState
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "starred")]
      public Boolean? Starred
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "externalRepositoryData")]
      public RoomExternalRepositoryDataJson ExternalRepositoryData
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "externalIdentifier")]
      public ExternalRepositoryIdResultJson ExternalIdentifier
      { get; set; }
      /// <summary>
      /// Id is a string here, not a number, and sits alongside the separate Uuid.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
      public string Id
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "lastFileModifiedDate")]
      public DateTime? LastFileModifiedDate
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "forcePin")]
      public Boolean? ForcePin
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "deletedItemsCount")]
      public Int32? DeletedItemsCount
      { get; set; }
      /// <summary>
      /// DeletingUserAddress, DeleteDate and DeletedItemsCount are independent nullable values;
      /// nothing here requires them to be set together.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "deletingUserAddress")]
      public string DeletingUserAddress
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "deleteDate")]
      public DateTime? DeleteDate
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "hyperlink")]
      public string Hyperlink
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "totalFilesCount")]
      public Int32? TotalFilesCount
      { get; set; }
      /// <summary>
      /// Creator reuses PersonalRoomJson as its shape.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "creator")]
      public PersonalRoomJson Creator
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "accessLevel")]
      public Enums.RoomAccessLevel? AccessLevel
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "adminNote")]
      public string AdminNote
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "creationDate")]
      public DateTime? CreationDate
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "personalWorkspaceFlag")]
      public Boolean? PersonalWorkspaceFlag
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "enabledWorkspaceNotifications")]
      public Boolean? EnabledWorkspaceNotifications
      { get; set; }
      /// <summary>
      /// Explicit and ExplicitRoom map to different JSON keys, explicit and explicitRoom, and are
      /// set independently.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "explicit")]
      public Boolean? Explicit
      { get; set; }
      /// <summary>
      /// WorkspaceType is a free string rather than an enum.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "workspaceType")]
      public string WorkspaceType
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "starredDate")]
      public DateTime? StarredDate
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
      public string Name
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "rootFolderUuid")]
      public string RootFolderUuid
      { get; set; }

      /// <summary>
      /// Starts empty and, as a hash set, keeps each admin string only once.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "actualAdmins")]
      public HashSet<string> ActualAdmins { get; set; } = new HashSet<string>();

      /// <summary>
      /// Defaults to false when the JSON omits protectorEnabled, whereas the other flags default to
      /// null.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "protectorEnabled")]
      public Boolean? ProtectorEnabled { get; set; } = false;

      /// <summary>
      /// Starts empty, so capability lookups need no null check on a fresh instance.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "roomCapabilities")]
      public HashSet<Enums.WorkspaceCapabilityType> RoomCapabilities { get; set; } = new HashSet<Enums.WorkspaceCapabilityType>();

   }
}
