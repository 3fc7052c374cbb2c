/*
 * Reply to an external transaction, read from JSON: the transaction uuid and a list of guids. The
 * serializer's length limit is raised to int.MaxValue before parsing.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;

using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class ExternalTransactionResponse : BaseJsonMessage, IExternalTransactionResponse
    {
        public string TransactionUUID { get; set; }
        public List<string> Guids { get; set; }

        public static ExternalTransactionResponse CreateFromJson(string json)
        {
            var serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            return serializer.Deserialize<ExternalTransactionResponse>(json);
        }
    }
}
