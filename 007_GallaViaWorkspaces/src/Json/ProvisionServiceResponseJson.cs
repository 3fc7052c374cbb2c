/*
 * Reuses the request shape unchanged, with the same connectinfo and servicedata keys.
 */
namespace GallaVia.Workspaces.Json
{
    public class ProvisionServiceResponseJson : ProvisionServiceRequestJson
    {
    }
}
