/*
 * Resource-kind names as const strings, which are compiled into each caller.
 */
namespace GallaVia.Workspaces
{
    public static class ResourceType
    {
        public const string DOCUMENTS = "documents";

        public const string WOPI = "wopi";
    }
}
