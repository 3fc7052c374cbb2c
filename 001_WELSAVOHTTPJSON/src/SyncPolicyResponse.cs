/*
 * Reads a sync policy from JSON and turns its wildcard black-list and white-list strings into
 * anchored, case-insensitive regexes. CreateFromJson lets JavaScriptSerializer fill the public
 * settable properties. Each regex property builds its list on first read and caches it. Changing
 * an expression list after its regex property has been read does not change that property's
 * result.
 */
using WELSAVO.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class SyncPolicyResponse : ISyncPolicy
    {
        private List<Regex> m_WhiteList;
        private List<Regex> m_BlackList;
        private long m_MaxSize = long.MaxValue;
        public List<string> BlackListExpressions { get; set; }
        public List<string> WhiteListExpressions { get; set; }

        public long MaxSize
        {
            get
            {
                return m_MaxSize;
            }
            set
            {
                // Zero means no size limit, so it is stored as long.MaxValue.
                if (value == 0)
                {
                    m_MaxSize = long.MaxValue;
                    return;
                }
                m_MaxSize = value;
            }
        }

        public SyncPolicyResponse()
        {
            BlackListExpressions = new List<string>();
            // The default white-list entry "*" matches every name.
            WhiteListExpressions = new List<string>(){"*"};
            MaxSize = long.MaxValue;
        }

        public static SyncPolicyResponse CreateFromJson(string json)
        {
            // MaxJsonLength is raised to int.MaxValue so that a long policy is not refused by the
            // serializer's default length limit.
            return new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Deserialize<SyncPolicyResponse>(json);
        }

        public List<Regex> BlackListRegexes
        {
            get
            {
                if (m_BlackList == null)
                {
                    m_BlackList = BlackListExpressions.Select(wildcard => WildCardToRegex(wildcard)).ToList();
                }
                return m_BlackList;
            }
        }

        public List<Regex> WhiteListRegexes
        {
            get
            {
                if (m_WhiteList == null)
                {
                    m_WhiteList = WhiteListExpressions.Select(wildcard => WildCardToRegex(wildcard)).ToList();
                }
                return m_WhiteList;
            }
        }

        /// <summary>
        /// Only ? and * are wildcards, and all other characters match literally. For example,
        /// "*.tmp" is escaped to "\*\.tmp" and becomes "^.*\.tmp$", and "a?c" becomes "^a.c$".
        /// </summary>
        private static Regex WildCardToRegex(string wildCard)
        {
            string pattern = Regex.Escape(wildCard);

            pattern = pattern.Replace(@"\?", ".");
            pattern = pattern.Replace(@"\*", ".*");

            pattern = '^' + pattern + '$';

            return new Regex(pattern, RegexOptions.IgnoreCase);
        }
    }
}
