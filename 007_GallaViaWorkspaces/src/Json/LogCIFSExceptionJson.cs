/*
 * Maps the date, severity, code and message keys onto a BaseJson subclass; each property is
 * nullable or a reference, so any key may stay unset.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class LogCIFSExceptionJson : BaseJson
	{
		[JsonProperty(PropertyName = "date")]
		public System.DateTime? Date { get; set; }

		[JsonProperty(PropertyName = "severity")]
		public string Severity { get; set; }

		[JsonProperty(PropertyName = "code")]
		public int? Code { get; set; }

		[JsonProperty(PropertyName = "message")]
		public string Message { get; set; }
	}
}
