/*
 * Asks for documents revoked or deleted since fromDate, a DateTime passed through as given.
 */
using System;

namespace WELSAVO.HTTP.JSON
{
    public class ListRevokedAndDeletedRequest : BaseJsonMessage
    {
        public DateTime fromDate;
        public ListRevokedAndDeletedRequest(DateTime startTime)
        {
            fromDate = startTime;
        }
    }
}
