/*
 * Declares no JSON members of its own beyond those from BaseJson.
 */
namespace GallaVia.Workspaces.Json
{
    public class GetWopiProofKeyJson : BaseJson
    {
    }
}
