/*
 * Parses a page of documents together with its total count. DocumentsInfo exposes one list under
 * both documents and items, so JSON using either key fills the same list.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class DocumentsInfo
    {
        private List<DocumentInfo> m_documents = new List<DocumentInfo>();

        public string total = "-1";
        public List<DocumentInfo> documents
        {
            get { return m_documents; }
            set { m_documents = value; }
        }

        public List<DocumentInfo> items
        {
            get { return m_documents; }
            set { m_documents = value; }
        }
    }

    public class GetDocumentsListResponse
    {
        public DocumentsInfo DocumentsInfo = new DocumentsInfo();

        public GetDocumentsListResponse(string json)
        {
            // Any parse failure is caught and leaves the preset empty DocumentsInfo with total
            // "-1", so callers get zero documents and no exception.
            try
            {
                var serializer = new JavaScriptSerializer();
                serializer.MaxJsonLength = int.MaxValue;
                DocumentsInfo = serializer.Deserialize<DocumentsInfo>(json);
            }
            catch (Exception)
            {
            }
        }
    }
}
