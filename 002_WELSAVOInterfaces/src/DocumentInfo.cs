/*
 * Shapes reached through IDocumentInfo: annotation records, each with a user address and an update
 * time, and the current version's id with its update date held as a string.
 */
using System;

namespace WELSAVO.Interfaces
{
    public class AnnotationRecord
    {
        public string annotatingUserAddress { get; set; }
        public DateTime annotationUpdateDate { get; set; }
    }

    public class AnnotationsList
    {
        public System.Collections.Generic.List<AnnotationRecord> annotationRecordJsons { get; set; }
    }

    public class DocumentCurrentVersion
    {
        public string currentVersionUuid { get; set; }
        public string currentDocVersionUpdateDate { get; set; }
    }
}
