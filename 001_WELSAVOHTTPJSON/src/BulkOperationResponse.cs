/*
 * Deserializes the result of a bulk operation, with each failed item as a ProblematicItemJson
 * holding ErrorJson details. JavaScriptSerializer fills the concrete lists, and the
 * interface-typed ErrorItems and ServerErrors views build new cast lists from them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class BulkOperationResponse : IBulkOperationResponse
    {
        public List<ProblematicItemJson> ProblematicItems { get; set; }

        public List<IProblematicItem> ErrorItems
        {
            // Throws if ProblematicItems was absent from the JSON and so left null. Each read
            // returns a fresh list, so adding to it does not change the response.
            get { return ProblematicItems.Cast<IProblematicItem>().ToList(); }
        }

        public bool FullSuccess { get; set; }

        public SuccessLevel Success { get; set; }

        public static BulkOperationResponse CreateFromJson(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            return serializer.Deserialize<BulkOperationResponse>(json);
        }
    }

    public class ProblematicItemJson : IProblematicItem
    {
        public string ItemId { get; set; }

        public List<IServerError> ServerErrors
        {
            get { return Errors.Cast<IServerError>().ToList(); }
        }

        public List<ErrorJson> Errors = new List<ErrorJson>();
    }

    public class ErrorJson : IServerError
    {
        public int ErrorCode { get; set; }

        public bool IsAggregatedMessage { get; set; }

        public List<string> ErrorArgs { get; set; }

        public string ErrorMessage { get; set; }
    }
}
