/*
 * Empty request body that adds no JSON properties of its own beyond BaseJson.
 */
namespace GallaVia.Workspaces.Json
{
   public class ListInternalDomainsForOrganizationRequestJson : BaseJson
   {

   }
}
