/*
 * Wraps an exchange rule with its integer id and the date it was last updated. Each is null when
 * absent.
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ExchangeRuleRecordJson : BaseJson
    {
        [JsonProperty(PropertyName = "updateDate")]
        public DateTime? UpdateDate { get; set; }

        [JsonProperty(PropertyName = "exchangeRule")]
        public ExchangeRuleJson ExchangeRule { get; set; }

        [JsonProperty(PropertyName = "ruleId")]
        public int? RuleId { get; set; }
    }
}
