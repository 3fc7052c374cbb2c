/*
 * Reports PDF conversion status for an unauth document with an optional time estimate; both fields
 * may be null.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class UnauthDocumentConversionStatusJson : BaseJson
	{
		[JsonProperty(PropertyName = "pdfStatus")]
		public ConversionModuleStatus? PdfStatus { get; set; }
		[JsonProperty(PropertyName = "estimatedTimeForPdfConversion")]
		public int? EstimatedTimeForPdfConversion { get; set; }
	}
}
