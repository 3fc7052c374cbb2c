/*
 * Adds value and operation keys to the fields inherited from DocumentsSelectionSdsJson; both stay
 * null unless set.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class MarkDocumentsSelectionSdsJson : DocumentsSelectionSdsJson
	{
		[JsonProperty(PropertyName = "value")]
		public bool? Value { get; set; }

		[JsonProperty(PropertyName = "operation")]
		public string Operation { get; set; }
	}
}
