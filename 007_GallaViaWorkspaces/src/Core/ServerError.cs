/*
 * Holds a server error code and message, plus an optional argument list and aggregation flag;
 * ServerException copies its code and message.
 */
using System.Collections.Generic;

namespace GallaVia.Workspaces.Core
{
    public class ServerError : IServerError
    {
        public ServerError(int errorCode, string errorMessage)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }

        public int ErrorCode { get; set; }

        public bool IsAggregatedMessage { get; set; } = false;

        public List<string> ErrorArgs { get; set; } = null;

        public string ErrorMessage { get; set; }

    }
}
