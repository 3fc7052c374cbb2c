/*
 * Pairs user details, email and an orgIds set, with status flags, a line number and a
 * BulkOperationResultJson of errors; every field but email starts non-null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class OauthUserInfoAndErrorsJson : BaseJson
	{
		[JsonProperty(PropertyName = "orgIds")]
		public HashSet<int> OrgIds { get; set; } = new HashSet<int>();

		[JsonProperty(PropertyName = "email")]
		public string Email { get; set; }

		/// <summary>
		/// The flags default to false, not null, so an unset flag reads as false even though the
		/// type is nullable.
		/// </summary>
		[JsonProperty(PropertyName = "isAccountExist")]
		public bool? IsAccountExist { get; set; } = false;

		[JsonProperty(PropertyName = "valid")]
		public bool? Valid { get; set; } = false;

		[JsonProperty(PropertyName = "isAccountDisabled")]
		public bool? IsAccountDisabled { get; set; } = false;

		[JsonProperty(PropertyName = "lineNumber")]
		public int? LineNumber { get; set; } = 0;

		[JsonProperty(PropertyName = "errors")]
		public BulkOperationResultJson Errors { get; set; } = new BulkOperationResultJson();
	}
}
