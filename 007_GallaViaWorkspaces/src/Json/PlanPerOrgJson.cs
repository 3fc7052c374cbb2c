/*
 * Describes a plan record: a plan id, a name, comments, a trial flag, and start and expiration
 * dates.
 */
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class PlanPerOrgJson : BaseJson
    {
            [JsonProperty(PropertyName = "comments")]
            public String Comments { get; set;}
            [JsonProperty(PropertyName = "name")]
            public String Name { get; set;}
            [JsonProperty(PropertyName = "planId")]
            public Nullable<Int32> PlanId { get; set;}
            /// <summary>
            /// StartDate and ExpirationDate are read independently, and nothing here orders them or
            /// compares either one with the current time.
            /// </summary>
            [JsonProperty(PropertyName = "startDate")]
            public Nullable<DateTime> StartDate { get; set;}
            [JsonProperty(PropertyName = "trial")]
            public Nullable<Boolean> Trial { get; set;}
            [JsonProperty(PropertyName = "expirationDate")]
            public Nullable<DateTime> ExpirationDate { get; set;}
    }
}
