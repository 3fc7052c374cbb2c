/*
 * Describes a tag field by name and type, and wraps one document ID with its tag values in an
 * update request. TagField shows its type as a string and parses it back on set.
 * UpdateDocumentTagsRequest.ToString passes the call on to its inner UpdateDocumentTagsInfo.
 */
using System;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class TagField : BaseJsonMessage, IEquatable<TagField>
    {
        public string tagName;

        /// <summary>
        /// Enum.Parse here is case-sensitive. It accepts "DATE", "INTEGER" or "STRING" and also
        /// numeric strings such as "2", and it throws on other text.
        /// </summary>
        public string tagType { get { return m_TagType.ToString(); } set { m_TagType = (DocumentTagType)Enum.Parse(typeof(DocumentTagType), value); } }
        private DocumentTagType m_TagType;

        public TagField(string name, DocumentTagType type)
        {
            tagName = name;
            m_TagType = type;
        }

        /// <summary>
        /// When no type is given, the field defaults to STRING.
        /// </summary>
        public TagField(string name)
        {
            tagName = name;
            m_TagType = DocumentTagType.STRING;
        }

        public bool Equals(TagField other)
        {
            // Two fields are equal only when both the name and the type match.
            return tagName == other.tagName && m_TagType == other.m_TagType;
        }
    }

    public enum DocumentTagType
    {
        DATE = 0, INTEGER = 1, STRING = 2
    }

    public class UpdateDocumentTagsRequest
    {
        UpdateDocumentTagsInfo m_UpdateTagsInfo = new UpdateDocumentTagsInfo();
        
        public UpdateDocumentTagsRequest(string docID, ITags uploadTags)
        {
            // The request always targets exactly one document.
            m_UpdateTagsInfo.documentGuids.Add(docID);
            m_UpdateTagsInfo.tagValueList = uploadTags;
        }

        public override string ToString()
        {
            return m_UpdateTagsInfo.ToString();
        }
    }
}
