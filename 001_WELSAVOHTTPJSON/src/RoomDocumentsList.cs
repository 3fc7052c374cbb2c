/*
 * Document list for a room, exposed through IUpdateLists. MultiCreateFromJson reads an outer
 * object whose RoomsList array holds one entry per room.
 */
using System.Collections.Generic;
using System.Linq;

using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
	public class RoomDocumentsList : IUpdateLists
	{
		public List<DocumentInfo> Documents { get; set; }

		public List<IDocumentInfo> UpdatedDocuments
		{
			get
			{
				// A null Documents is replaced by an empty list before copying, so this getter
				// also changes the stored property.
				if (Documents == null)
				{
					Documents = new List<DocumentInfo>();
				}

				return new List<IDocumentInfo>(Documents.Cast<IDocumentInfo>());
			}
		}

		/// <summary>
		/// Both lists are null here; only UpdatedDocuments carries documents.
		/// </summary>
		public List<string> DeletedDocumentGuids => null;
		public List<string> RevokedDocumentGuids => null;
		public bool Reset { get; set; }
		public int RoomId { get; set; }

		private class MultiRoomDocumentsList
		{
			public List<RoomDocumentsList> RoomsList { get; set; }
		}

		public static List<RoomDocumentsList> MultiCreateFromJson(string json)
		{
			var serializer = new System.Web.Script.Serialization.JavaScriptSerializer { MaxJsonLength = int.MaxValue };
			MultiRoomDocumentsList multiRoomDocumentsList = serializer.Deserialize<MultiRoomDocumentsList>(json);
			
			// Only a JSON null yields an empty list; a missing RoomsList key returns null.
			return multiRoomDocumentsList != null ? multiRoomDocumentsList.RoomsList : new List<RoomDocumentsList>();
		}

	}
}
