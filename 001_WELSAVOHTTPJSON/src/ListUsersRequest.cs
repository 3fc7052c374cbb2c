/*
 * Builds a user-suggestion query from a name prefix, an optional room, the entity types wanted, an
 * own-organization filter and a page. Paging carries the page number and size.
 */
using System.Collections.Generic;
using System.Linq;

using WELSAVO.HTTP.JSON;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class Paging
    {
        public int pageNumber;
        public int pageSize = 10;

        public Paging(int pn, int ps)
        {
            pageNumber = pn;
            pageSize = ps;
        }
    }

    public class ListUsersRequest : BaseJsonMessage
    {
        public string prefix;
        public int? roomId;
        public bool showOnlyFromMyOrg;
        public Paging paginationInfo;
        private List<EntityType> m_EntityTypesToSuggest;

        /// <summary>
        /// Converts the stored enum list to names on each read; a null types argument makes this
        /// read throw ArgumentNullException.
        /// </summary>
        public List<string> entityTypesToSuggest => m_EntityTypesToSuggest.Select(x => x.ToString()).ToList();

        public ListUsersRequest(int? room, string userPrefix, List<EntityType> types, bool onlyMyOrg, int pn, int ps)
        {
            prefix = userPrefix;
            m_EntityTypesToSuggest = types;
            roomId = room;
            showOnlyFromMyOrg = onlyMyOrg;
            paginationInfo = new Paging(pn, ps);
        }
    }
}
