/*
 * Result holding two sets of document GUIDs, one revoked and one deleted. Both start empty, and a
 * GUID may appear in either or both, since nothing here keeps them disjoint.
 */
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class ListRevokedAndDeletedDocumentsForUserDocumentsResultsJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "revokedDocumentGuids")]
      public HashSet<string> RevokedDocumentGuids { get; set; } = new HashSet<string>();

      [Newtonsoft.Json.JsonProperty(PropertyName = "deletedDocumentGuids")]
      public HashSet<string> DeletedDocumentGuids { get; set; } = new HashSet<string>();

   }
}
