/*
 * Parses per-room document change sets from JSON and exposes them through IUpdateLists.
 * CreateFromJson reads a single change set. MultiCreateFromJson reads an outer object whose
 * UserRoomSyncUpdate array holds one set per room. Modified documents come in through the
 * write-only ModifiedDocuments property and go out as UpdatedDocuments; the deleted and revoked
 * guids, Reset and RoomId map directly.
 */
using System.Collections.Generic;
using System.Linq;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
	public  class DocumentsListUpdatedResponse : IUpdateLists
	{
		private class DocumentsListUpdatedResponseJson
		{
			public List<DocumentsListUpdatedResponse> UserRoomSyncUpdate;
		}

		private List<DocumentInfo> m_ModifiedDocuments = new List<DocumentInfo> ();
		private List<string> m_deletedDocumentGuids = new List<string> ();
		private List<string> m_RevokedDocumentGuids = new List<string>();

		public List<IDocumentInfo> UpdatedDocuments
		{
			get
			{
				// Builds a fresh list on each call, so adding to or removing from the result
				// leaves the stored documents unchanged.
				return new List<IDocumentInfo> (m_ModifiedDocuments.Cast<IDocumentInfo> ());
			}
		}

		public List<DocumentInfo> ModifiedDocuments
		{
			set
			{
				m_ModifiedDocuments = value;
			}
		}

		public List<string> DeletedDocumentGuids
		{
			get
			{
				return m_deletedDocumentGuids;
			}
			set
			{
				m_deletedDocumentGuids = value;
			}
		}

		public List<string> RevokedDocumentGuids
		{
			get
			{
				return m_RevokedDocumentGuids;
			}
			set
			{
				m_RevokedDocumentGuids = value;
			}
		}

		public bool Reset { get; set; }

		public int RoomId { get; set; }

		public static DocumentsListUpdatedResponse CreateFromJson(string json)
		{
			// MaxJsonLength is raised to int.MaxValue so large change sets are not rejected by the
			// serializer's default length limit.
			var serializer = new System.Web.Script.Serialization.JavaScriptSerializer { MaxJsonLength = int.MaxValue };
			return serializer.Deserialize<DocumentsListUpdatedResponse> (json);
		}

		public static List<DocumentsListUpdatedResponse> MultiCreateFromJson(string json)
		{
			var serializer = new System.Web.Script.Serialization.JavaScriptSerializer { MaxJsonLength = int.MaxValue };
			DocumentsListUpdatedResponseJson docInfoJsonList = serializer.Deserialize<DocumentsListUpdatedResponseJson> (json);
			
			// A JSON null or a missing UserRoomSyncUpdate key yields an empty list rather than
			// null.
			return docInfoJsonList?.UserRoomSyncUpdate ?? new List<DocumentsListUpdatedResponse>();
		}
	}
}
