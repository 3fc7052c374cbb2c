/*
 * Parses two guid lists, revoked and deleted, with MaxJsonLength at Int32.MaxValue; a list whose
 * key is absent stays null, not empty.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class ListRevokedAndDeletedResponse
    {
        public List<string> revokedDocumentGuids;
        public List<string> deletedDocumentGuids;

        public static ListRevokedAndDeletedResponse CreateFromJson(string json)
        {
            var serializer = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue };
            return serializer.Deserialize<ListRevokedAndDeletedResponse>(json);
        }
    }
}
