using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Some operations (such as revoke files) can return either a file or a folder modified by the request.
    /// For example, when we invoke revoke operations on files using an httpclient the revoke operation is 
    /// combination of recursive revoke followed by single file revoke operation in the specifc folder. 
    /// The single file revoke operation will return the updated folder metadata to the req comminicator. 
    /// (Only when the file is not a pending file and its access policy is updated).
    /// This class will wrap the file or the folder with the response eror. 
    /// </summary>
    public class ItemWithErrorJson : BaseJson
    {
        /// <summary>
        /// Typed as BaseJson because the item may be either a file or a folder; the caller has to
        /// work out which one it is.
        /// </summary>
        [JsonProperty(PropertyName = "itemJson")]
        public BaseJson ItemJson { get; set; }

        /// <summary>
        /// A non-null code means that this item failed while the rest of the operation carried on.
        /// </summary>
        [JsonProperty(PropertyName = "transientErrorCode")]
        public int? TransientErrorCode { get; set; }

        [JsonProperty(PropertyName = "transientError")]
        public string TransientError { get; set; }
    }
}
