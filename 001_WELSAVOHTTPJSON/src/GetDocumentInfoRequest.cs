/*
 * Declares an internal class with no members.
 */
namespace WELSAVO.HTTP.JSON
{
    class GetDocumentInfoRequest
    {
    }
}
