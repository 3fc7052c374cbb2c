/*
 * Declares no properties of its own, so it carries only what BaseJson defines.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class NoReplyEmailRequestJson : BaseJson
	{
	}
}
