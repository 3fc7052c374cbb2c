/*
 * Asks for a document's guid, given its name and its folder path.
 */
namespace WELSAVO.HTTP.JSON
{
    public class GetGuidByFolderAndNameRequest : BaseJsonMessage
    {
        public string documentName;
        public string folderPath;

        public GetGuidByFolderAndNameRequest(string name, string path)
        {
            documentName = name;
            folderPath = path;
        }
    }   
}
