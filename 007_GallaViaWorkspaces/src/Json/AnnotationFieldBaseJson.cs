/*
 * Empty base for annotation value types; it adds no members to BaseJson.
 */
namespace GallaVia.Workspaces.Json
{
    public class AnnotationFieldBaseJson : BaseJson
    {
        public AnnotationFieldBaseJson()
        {
        }
    }
}
