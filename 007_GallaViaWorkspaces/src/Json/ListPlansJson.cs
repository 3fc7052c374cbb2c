/*
 * Empty request body that declares no JSON properties beyond BaseJson's.
 */
namespace GallaVia.Workspaces.Json
{
   public class ListPlansJson : BaseJson
   {

   }
}
