/*
 * JSON shapes for external repository data. ExternalDataJson flattens one IExternalData, an id
 * plus key/value pairs, into a list of KeyValueJson items. RoomExternalData, FolderExternalData
 * and DocumentExternalData each pair a list of those entries with a repository name. Each of the
 * three can be read back from JSON with JavaScriptSerializer.
 */
using System.Collections.Generic;
using WELSAVO.Interfaces;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class ExternalDataJson : BaseJsonMessage
    {
        public string id { get; set; }
        public List<KeyValueJson> items { get; set; }

        /// <summary>
        /// The parameterless constructor lets the serializer create instances when reading JSON;
        /// items stays null until filled.
        /// </summary>
        public ExternalDataJson()
        {
        }

        public ExternalDataJson(IExternalData data)
        {
            items = new List<KeyValueJson>();

            this.id = data.ID;

            // Pairs are copied in the order the Data collection enumerates them, one item per
            // pair.
            foreach (var pair in data.Data)
            {
                this.items.Add(new KeyValueJson(pair.Key, pair.Value));
            }
        }
    }

	public class RoomExternalData : BaseJsonMessage
	{
		public List<ExternalDataJson> roomsExternalData { get; set; }
		public string externalRepository { get; set; } 

		public RoomExternalData()
		{
		}

		/// <summary>
		/// Sets only the repository name, as the enum's name; roomsExternalData stays null until
		/// assigned. The folder and document variants below follow the same pattern.
		/// </summary>
		public RoomExternalData(ExternalRepository repo) 
		{
			this.externalRepository = repo.ToString();
		}

		public static RoomExternalData CreateFromJson(string json)
		{
			var serializer = new JavaScriptSerializer();
			return serializer.Deserialize<RoomExternalData>(json);
		}
	}

	public class FolderExternalData : BaseJsonMessage
	{
		public List<ExternalDataJson> foldersExternalData { get; set; }
		public string externalRepository { get; set; } 

		public FolderExternalData()
		{
		}

		public FolderExternalData(ExternalRepository repo) 
		{
			this.externalRepository = repo.ToString();
		}

		public static FolderExternalData CreateFromJson(string json)
		{
			var serializer = new JavaScriptSerializer();
			return serializer.Deserialize<FolderExternalData>(json);
		}
	}

	public class DocumentExternalData : BaseJsonMessage
	{
		public List<ExternalDataJson> documentsExternalData { get; set; }
		public string externalRepository { get; set; } 

		public DocumentExternalData()
		{
		}

		public DocumentExternalData(ExternalRepository repo) 
		{
			this.externalRepository = repo.ToString();
		}

		public static DocumentExternalData CreateFromJson(string json)
		{
			var serializer = new JavaScriptSerializer();
			return serializer.Deserialize<DocumentExternalData>(json);
		}
	}
}
