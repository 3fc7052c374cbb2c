/*
 * The result of a bulk operation: a transaction uuid, a success level and a list of problem items.
 */
using GallaVia.Workspaces.Enums;
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class BulkOperationResultJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "transactionUuid")]
        public string TransactionUuid { get; set; }

        /// <summary>
        /// Starts at FULL with an empty problem list, so a fresh result reports full success until
        /// it is changed.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "success")]
        public SuccessLevel? Success { get; set; } = SuccessLevel.FULL;

        [Newtonsoft.Json.JsonProperty(PropertyName = "problematicItems")]
        public List<ItemErrorInfoJson> ProblematicItems { get; set; } = new List<ItemErrorInfoJson>();

        /// <summary>
        /// An obsolete boolean that defaults to true; nothing here keeps it in step with Success.
        /// </summary>
        [Obsolete]
        [Newtonsoft.Json.JsonProperty(PropertyName = "fullSuccess")]
        public bool? FullSuccess { get; set; } = true;
    }
}
