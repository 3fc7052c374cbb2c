/*
 * Result with the same two sets of revoked and deleted document GUIDs, each empty by default and
 * free of duplicates.
 */
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class ListRevokedAndDeletedDocumentsForUserRoomsResultsJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "revokedDocumentGuids")]
      public HashSet<string> RevokedDocumentGuids { get; set; } = new HashSet<string>();

      [Newtonsoft.Json.JsonProperty(PropertyName = "deletedDocumentGuids")]
      public HashSet<string> DeletedDocumentGuids { get; set; } = new HashSet<string>();

   }
}
