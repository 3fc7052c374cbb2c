/*
 * Describes PIN rules as minimum counts of numeric, uppercase, lowercase and special-symbol
 * characters, plus a minimum and a maximum length and the required and advanced switches.
 */
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class PinInfoJson : BaseJson
    {
        [JsonProperty(PropertyName = "minNumericCharacters")]
        public Nullable<Int32> MinNumericCharacters { get; set; } = 0;
        [JsonProperty(PropertyName = "minUppercaseCharacters")]
        public Nullable<Int32> MinUppercaseCharacters { get; set; } = 0;
        [JsonProperty(PropertyName = "advanced")]
        public Nullable<Boolean> Advanced { get; set; } = false;
        [JsonProperty(PropertyName = "minLength")]
        public Nullable<Int32> MinLength { get; set; } = 0;
        [JsonProperty(PropertyName = "minSpecialSymbolCharacters")]
        public Nullable<Int32> MinSpecialSymbolCharacters { get; set; } = 0;
        [JsonProperty(PropertyName = "minLowercaseCharacters")]
        public Nullable<Int32> MinLowercaseCharacters { get; set; } = 0;
        /// <summary>
        /// Every member starts at 0 or false rather than null, so an untouched instance reads as
        /// MinLength 0 and MaxLength 0. No check here keeps MinLength at or below MaxLength, or
        /// keeps the per-kind minimums within it.
        /// </summary>
        [JsonProperty(PropertyName = "maxLength")]
        public Nullable<Int32> MaxLength { get; set; } = 0;
        [JsonProperty(PropertyName = "required")]
        public Nullable<Boolean> Required { get; set; } = false;
    }
}
