/*
 * Maps document records from JSON onto DocumentInfo through JavaScriptSerializer: as a single
 * object, as a list, or as an object nested under a "document" key. The serializer builds each
 * instance with the parameterless constructor and then sets only the members present in the JSON.
 * Text members the JSON leaves out therefore keep the defaults seeded there. Callers receive the
 * result typed as IDocumentInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class DocumentInfo : WELSAVO.Interfaces.IDocumentInfo
    {
        /// <summary>
        /// Seeds empty strings so that reading these members after a partial JSON gives "" rather
        /// than null; folder starts at the root "/".
        /// </summary>
        public DocumentInfo()
        {
            guid = string.Empty;
            filename = string.Empty;
            documentName = string.Empty;
            previewUrl = string.Empty;
            url = string.Empty;
            type = string.Empty;
            convertedName = string.Empty;
            folder = "/";
        }

        /// <summary>
        /// Formatting a document as a string yields its guid, which is "" until a guid is set.
        /// </summary>
        public override string ToString()
        {
            return guid;
        }

        /// <summary>
        /// Keeps the serializer's default MaxJsonLength, so input longer than that limit throws.
        /// </summary>
        public static WELSAVO.Interfaces.IDocumentInfo CreateFromJson(string json)
        {
            var serializer = new JavaScriptSerializer();
            return serializer.Deserialize<DocumentInfo>(json);
        }

        /// <summary>
        /// Lifts MaxJsonLength to Int32.MaxValue so long document lists parse, then casts each
        /// DocumentInfo to the interface type.
        /// </summary>
        public static List<WELSAVO.Interfaces.IDocumentInfo> MultiCreateFromJson(string json)
        {
            var serializer = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue };
            return serializer.Deserialize<List<DocumentInfo>>(json).Cast<WELSAVO.Interfaces.IDocumentInfo>().ToList();
        }

        public string accessLevel { get; set; }
        public string classification { get; set; }
        public string contentType { get; set; }
        public string documentName { get; set; }
        public long downloadPdfSize { get; set; }
        public long downloadSize { get; set; }
        public string filename { get; set; }
        public string folder { get; set; }
        public long? folderId { get; set; }
        public string guid { get; set; }
        public string lastUpdateDate { get; set; }
        public string lastUpdated { get; set; }
        public string name { get; set; }
        public string objType { get; set; }
        public long originalSize { get; set; }
        public int pendingRequests { get; set; }
        public int percentCompleted { get; set; }
        public string previewUrl { get; set; }
        public string viewerUrl { get; set; }
        public int room { get; set; }
        public string secureTransferFile { get; set; }
        public string sender { get; set; }
        public string type { get; set; }
        public string url { get; set; }
        public WELSAVO.Interfaces.DocPermissions permissionsJson { get; set; }
        public WELSAVO.Interfaces.AnnotationsList annotationsList { get; set; }
        public WELSAVO.Interfaces.DocumentCurrentVersion documentCurrentVersion { get; set; }
        public string convertedName { get; set; }
        public DateTime modifiedDate { get; set; }
        public string pdfConversionStatus { get; set; }
        public int licenseHoursValid { get; set; }
        public bool rmsEnabled { get; set; }
        public string cacheStatus { get; set; }
    }

    public class WrappedDocumentInfo
    {
        public DocumentInfo document;

        /// <summary>
        /// Expects an object of the form {"document": {...}} and returns the inner record; if that
        /// key is absent the result is null.
        /// </summary>
        public static WELSAVO.Interfaces.IDocumentInfo CreateFromJson(string json)
        {
            var serializer = new JavaScriptSerializer();
            return serializer.Deserialize<WrappedDocumentInfo>(json).document;
        }   
    }
}
