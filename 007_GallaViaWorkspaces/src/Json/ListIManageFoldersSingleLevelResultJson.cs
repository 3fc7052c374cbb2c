/*
 * Describes one folder node returned from a folder listing, mapped to and from JSON through
 * Newtonsoft attributes. SubFolders holds nodes of this same type, so a response can nest to any
 * depth.
 */
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class ListIManageFoldersSingleLevelResultJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "itemId")]
      public string ItemId
      { get; set; }

      [Newtonsoft.Json.JsonProperty(PropertyName = "updateDate")]
      public DateTime? UpdateDate
      { get; set; }

      [Newtonsoft.Json.JsonProperty(PropertyName = "parentItemId")]
      public string ParentItemId
      { get; set; }

      [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
      public string Name
      { get; set; }

      [Newtonsoft.Json.JsonProperty(PropertyName = "externalIdentifier")]
      public ExternalRepositoryIdResultJson ExternalIdentifier { get; set; }
      
      [Newtonsoft.Json.JsonProperty(PropertyName = "modifiedBy")]
      public string ModifiedBy
      { get; set; }

      [Newtonsoft.Json.JsonProperty(PropertyName = "isPermsInherited")]
      public Boolean? IsPermsInherited { get; set; }

      [Newtonsoft.Json.JsonProperty(PropertyName = "roomUUID")]
      public string RoomUUID { get; set; }

      /// <summary>
      /// Starts as an empty list, so code walking the tree can iterate a freshly built node without
      /// a null check. A node with no children simply yields zero iterations.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "subFolders")]
      public List<ListIManageFoldersSingleLevelResultJson> SubFolders { get; set; } = new List<ListIManageFoldersSingleLevelResultJson>();


      [Newtonsoft.Json.JsonProperty(PropertyName = "folderCapabilities")]
      public HashSet<Enums.WorkspaceCapabilityType> FolderCapabilities { get; set; } = new HashSet<Enums.WorkspaceCapabilityType>();

      /// <summary>
      /// Defaults to false and is set independently of SubFolders; nothing in this class keeps the
      /// two in step.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "hasSubfolders")]
      public Boolean? HasSubfolders { get; set; } = false;

   }
}
