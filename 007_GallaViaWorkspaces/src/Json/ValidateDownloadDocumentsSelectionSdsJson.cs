/*
 * Extends DownloadDocumentsSelectionSdsJson with two flags that both start true; the rest of the
 * payload comes from that base class.
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateDownloadDocumentsSelectionSdsJson : DownloadDocumentsSelectionSdsJson
    {
        [JsonProperty(PropertyName = "shouldAggregateMessage")]
        public Boolean? ShouldAggregateMessage { get; set; } = true;

        [JsonProperty(PropertyName = "shouldInitiateConversionToPdf")]
        public Boolean? ShouldInitiateConversionToPdf { get; set; } = true;
    }
}
