/*
 * Describes one server error: its numeric code, its message, its argument list, and an
 * aggregated-message flag.
 */
using System.Collections.Generic;

namespace WELSAVO.Interfaces
{
    public interface IServerError
    {
        int ErrorCode { get; set; }
        bool IsAggregatedMessage { get; set; }
        List<string> ErrorArgs { get; set; }
        string ErrorMessage { get; set; }
    }
}
