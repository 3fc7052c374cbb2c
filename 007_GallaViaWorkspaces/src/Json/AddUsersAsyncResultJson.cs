/*
 * Holds the transaction UUID string from an asynchronous add of users.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
   public class AddUsersAsyncResultJson : BaseJson
   {
      [JsonProperty(PropertyName = "transactionUUID")]
      public string TransactionUUID { get; set; }
   }
}
