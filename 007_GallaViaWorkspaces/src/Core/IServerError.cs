/*
 * Server error shape: a numeric code, a message, an argument list, and a flag for an aggregated
 * message.
 */
using System.Collections.Generic;

namespace GallaVia.Workspaces.Core
{
    public interface IServerError
    {
        int ErrorCode { get; set; }

        bool IsAggregatedMessage { get; set; }

        List<string> ErrorArgs { get; set; }

        string ErrorMessage { get; set; }
    }
}
