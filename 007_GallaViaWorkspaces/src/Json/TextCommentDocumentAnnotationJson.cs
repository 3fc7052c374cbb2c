/*
 * Declares no members, so it serializes exactly like its base, including the inherited text key.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class TextCommentDocumentAnnotationJson : TextualDocumentAnnotationJson { }
}
