/*
 * Carries only a language string under the language key.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class OrganizationActiveUsersNewRequestJson : BaseJson
	{
		[JsonProperty(PropertyName = "language")]
		public string Language { get; set; }
	}
}
