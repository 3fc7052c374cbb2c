/*
 * Version history read from JSON, with the length limit raised to int.MaxValue. It holds a total
 * plus items, each DocumentVersion giving its uuid, creator address, file name, dates and whether
 * it is the current version.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
	public class GetDocVersionsResponse
	{
		public List<DocumentVersion> Items { get; set; }
		public int Total { get; set; }

		public static GetDocVersionsResponse CreateFromJson(string json)
		{
			var serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
			return serializer.Deserialize<GetDocVersionsResponse>(json);
		}
	}

	public class DocumentVersion : IDocumentVersion
	{
		public string VersionUuid { get; set; }
		public string VersionCreatorAddress { get; set; }
		public bool IsCurrentVersion { get; set; }
		public string Filename { get; set; }
		public DateTime CreationDate { get; set; }
		public DateTime UpdateDate { get; set; }
	}
}
