/*
 * Wraps one set of administrator emails, left null until assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class OrgAdminsUserEmailsJson : BaseJson
	{
		[JsonProperty(PropertyName = "administratorsEmailList")]
		public HashSet<string> AdministratorsEmailList { get; set; }
	}
}
