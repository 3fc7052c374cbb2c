/*
 * Carries the viewer settings returned for an unauth document: permission flags for copying,
 * printing, forwarding and downloading, URLs for the sealed copy, the original download and
 * printing, three watermark slots, curtain messages and layout text. Every flag is a nullable bool
 * with no default, so a key missing from the payload reads as null, and callers must decide what
 * null means rather than assume false.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class UnauthDocumentInfoJson : BaseJson
	{
		[JsonProperty(PropertyName = "preview")]
		public bool? Preview { get; set; }
		[JsonProperty(PropertyName = "signature")]
		public string Signature { get; set; }
		[JsonProperty(PropertyName = "sealedDocURL")]
		public string SealedDocURL { get; set; }
		[JsonProperty(PropertyName = "javaPrintingUrl")]
		public string JavaPrintingUrl { get; set; }
		[JsonProperty(PropertyName = "canDownloadOriginal")]
		public bool? CanDownloadOriginal { get; set; }
		/// <summary>
		/// Holds markup by its key name; this type does no escaping or validation of it.
		/// </summary>
		[JsonProperty(PropertyName = "infoTextHtml")]
		public string InfoTextHtml { get; set; }
		[JsonProperty(PropertyName = "canCopy")]
		public bool? CanCopy { get; set; }
		/// <summary>
		/// Top, middle and bottom watermarks are separate ViewerWatermarkJson objects, and any of
		/// them is null when the payload leaves that slot out.
		/// </summary>
		[JsonProperty(PropertyName = "topWaterMark")]
		public ViewerWatermarkJson TopWaterMark { get; set; }
		[JsonProperty(PropertyName = "simplyShared")]
		public bool? SimplyShared { get; set; }
		[JsonProperty(PropertyName = "showDownloadForPrinting")]
		public bool? ShowDownloadForPrinting { get; set; }
		[JsonProperty(PropertyName = "canPrint")]
		public bool? CanPrint { get; set; }
		[JsonProperty(PropertyName = "downloadOriginalURL")]
		public string DownloadOriginalURL { get; set; }
		[JsonProperty(PropertyName = "logoPath")]
		public string LogoPath { get; set; }
		[JsonProperty(PropertyName = "canForward")]
		public bool? CanForward { get; set; }
		[JsonProperty(PropertyName = "curtainLowerFirstMessage")]
		public string CurtainLowerFirstMessage { get; set; }
		[JsonProperty(PropertyName = "nextButton")]
		public string NextButton { get; set; }
		[JsonProperty(PropertyName = "layoutMode")]
		public string LayoutMode { get; set; }
		[JsonProperty(PropertyName = "curtainLowerSecondMessage")]
		public string CurtainLowerSecondMessage { get; set; }
		[JsonProperty(PropertyName = "middleWaterMark")]
		public ViewerWatermarkJson MiddleWaterMark { get; set; }
		[JsonProperty(PropertyName = "bottomWaterMark")]
		public ViewerWatermarkJson BottomWaterMark { get; set; }
		[JsonProperty(PropertyName = "viewerKey")]
		public string ViewerKey { get; set; }
		[JsonProperty(PropertyName = "curtainUpperMessage")]
		public string CurtainUpperMessage { get; set; }
		/// <summary>
		/// Nullable, so null, false and true are three distinct states after deserialization.
		/// </summary>
		[JsonProperty(PropertyName = "noCurtain")]
		public bool? NoCurtain { get; set; }
		[JsonProperty(PropertyName = "spotlight")]
		public bool? Spotlight { get; set; }
		[JsonProperty(PropertyName = "noPdfPrinters")]
		public bool? NoPdfPrinters { get; set; }
	}
}
