/*
 * Describes one document type as received from the server: its content type, extension, icon
 * details and capability flags.
 */
namespace WELSAVO.HTTP.JSON
{
	public class DocumentType
	{
		public bool IsSupportedByWD { get; set; }
		public bool IsEditable { get; set; }
		public bool IsDownloadable { get; set; }
		public string ContentType { get; set; }
		public string Extension { get; set; }
		public string IconPath { get; set; }
		public string IconCssClass { get; set; }
		public string AltText { get; set; }
		public bool IsOfficeType { get; set; }
		public bool IsOpenOfficeType { get; set; }
		public bool IsImageType { get; set; }
		public bool IsRequiredPdfConversionForProtected { get; set; }

		/// <summary>
		/// Returns the extension, so a type displays as its extension, or as null if none was set.
		/// </summary>
		public override string ToString ()
		{
			return Extension;
		}
	}
}
