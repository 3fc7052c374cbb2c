/*
 * COM-visible collection of IDocument objects, created from send parameters and looked up,
 * uploaded or cancelled by string id.
 */
using System.Runtime.InteropServices;

namespace TelbeTro
{
    [Guid("7EE8C768-8BE0-426C-AE9E-6BD514D1651B"), ComVisible(true)]
    public interface IDocuments
    {
        IDocument[] Items { get; }

        IDocument CreateDocument(ulong expDate, string name, string realPath, string recipients, int sendMethod);
        IDocument GetDocumentById(string sId);
        bool DocExists(string sId);
        void Upload(string sId);
        void CancelUpload(string sId);
        string GetPathById(string sId);
        string GetNameById(string sId);
    }

}
