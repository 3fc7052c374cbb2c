/*
 * Base for outgoing request bodies. ToString serializes the public properties and fields of the
 * derived object with JavaScriptSerializer, rewrites the serializer's \/Date(ms)\/ tokens as local
 * ISO-style timestamps, then strips members whose value is null or an empty array. Dates are
 * rewritten first because a DateTime.MinValue date becomes a bare null, which the stripping step
 * then removes. JsonEquals is a separate static helper that compares two JSON object texts by
 * structure, ignoring key order but not array order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    /// <summary>
    /// Base class that contains some helper functions.
    /// </summary>
    public abstract class BaseJsonMessage
    {
        /// <summary>
        /// Ticks at the Unix epoch, which is where the serializer's millisecond counts start;
        /// adding it turns those milliseconds back into DateTime ticks.
        /// </summary>
        private static readonly long s_BeginningTicks = new DateTime(1970, 1, 1, 0, 0, 0).Ticks;
        private static readonly TimeSpan s_TimeDifference = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);

        protected BaseJsonMessage()
        {
        }

        /// <summary>
        /// Serializes object properties to JSON string with dates in ISO format.
        /// Contains all required post processing.
        /// </summary>
        /// <returns>JSON string of the object</returns>
        public override string ToString()
        {
            // MaxJsonLength is raised to int.MaxValue so large messages are not rejected by the
            // serializer's default length limit.
            return RemoveNullValues(ConvertDateString(new JavaScriptSerializer { MaxJsonLength = Int32.MaxValue }.Serialize(this)));
        }

        /// <summary>
        /// Text of a JSON object with no members.
        /// </summary>
        public static string EMPTY_JSON = "{}";

        /// <summary>
        /// Normalizes the Date string and rebuild it using custom formatting 
        /// </summary>
        public static string ConvertDateString(string json)
        {
            // Each pass handles the first remaining token and replaces every identical copy of it,
            // so the loop ends once no \/Date( token is left.
            while (json.Contains(@"\/Date("))
            {
                // 7 is the length of \/Date(, so dateIdxBegin points at the first digit; for a
                // token \/Date(1000)\/ the extracted text is 1000.
                var dateIdxBegin = json.IndexOf(@"\/Date(") + 7;
                var lengthToEnd = json.IndexOf(")\\/") - dateIdxBegin;

                var milliseconds = json.Substring(dateIdxBegin, lengthToEnd);
                // One millisecond is 10000 ticks, so 1000 ms gives 10,000,000 ticks, which is one
                // second past the epoch.
                var dateLong = (long.Parse(milliseconds) * 10000) + s_BeginningTicks;
                var date = new DateTime(dateLong, DateTimeKind.Utc).ToLocalTime();

                string dateStr = @"null";//Explicit null value feed
                // A DateTime.MinValue member maps back to tick 0, and such dates are written as
                // JSON null instead of a timestamp.
                if (dateLong != DateTime.MinValue.Ticks && date != DateTime.MinValue)
                {
                    // The serializer emitted UTC milliseconds, so the value is converted back to
                    // local time before formatting with zzz.
                    IFormatProvider dateFormat = new DateTimeFormatInfo();
                    dateStr = date.ToString(@"yyyy-MM-ddTHH:mm:sszzz", dateFormat);
                    // Index 19 is just past the seconds, so the next colon found is the one inside
                    // the zzz offset; removing it turns an offset like +02:00 into +0200.
                    int idx = 19;//yyyy-MM-ddTHH:mm:ss
                    int zeroTimeIdx = dateStr.IndexOf(':', idx);
                    if (zeroTimeIdx > 0)
                        dateStr = dateStr.Remove(zeroTimeIdx, 1);

                    // Only the token is replaced, so the quotes the serializer put around it stay
                    // and the timestamp remains a JSON string.
                    json = json.Replace(@"\/Date(" + milliseconds + @")\/", dateStr);
                }
                else
                {
                    // Here the surrounding quotes are replaced as well, leaving an unquoted null
                    // that RemoveNullValues can strip.
                    json = json.Replace(@"""\/Date(" + milliseconds + @")\/""", dateStr);
                }
            }

            return json;
        }

        /// <summary>
        /// Cleans json light
        /// </summary>
        public static string RemoveNullValues(string json)
        {
            // Removes each "key":null member, then each "key":[] member, and repairs the comma on
            // one side so the object stays well formed. It expects the serializer's compact
            // output: quoted keys and no spaces around the colon.
            int firstIndex = json.IndexOf(@":null");

            while (firstIndex != -1)
            {
                int length = 0;
                int index = 0;

                // Searching back from firstIndex - 2 skips the key's closing quote and lands on
                // its opening quote; in {"a":1,"b":null} firstIndex is 10 and the quote found is
                // at 7.
                index = json.LastIndexOf('"', firstIndex - 2);
                // The removed span covers the key plus the 5 characters of :null; here 10 + 5 - 7
                // = 8, which leaves {"a":1,}.
                length = firstIndex + 5 - index;

                json = json.Remove(index, length);

                // If a comma now follows, the member was not the last one and that comma goes;
                // otherwise the preceding comma is dropped, which turns {"a":1,} into {"a":1}.
                if (json[index] == ',')
                {
                    //Remove next comma
                    json = json.Remove(index, 1);
                }
                else
                    if (json[index - 1] == ',')
                    {
                        //Remove previous comma
                        json = json.Remove(index - 1, 1);
                    }

                //Find next null value
                firstIndex = json.IndexOf(@":null");
            }

            // Empty arrays are removed the same way, except that the matched text :[] is 3
            // characters long.
            firstIndex = json.IndexOf(@":[]");

            while (firstIndex != -1)
            {
                int length = 0;
                int index = 0;

                index = json.LastIndexOf('"', firstIndex - 2);
                length = firstIndex + 3 - index;

                json = json.Remove(index, length);

                if (json[index] == ',')
                {
                    //Remove next comma
                    json = json.Remove(index, 1);
                }
                else
                    if (json[index - 1] == ',')
                    {
                        //Remove previous comma
                        json = json.Remove(index - 1, 1);
                    }

                //Find next empty array
                firstIndex = json.IndexOf(@":[]");
            }

            return json;
        }

        /// <summary>
        /// Compares two JSON texts by content. Equal strings count as equal, and so do two texts
        /// that are both null or empty; if exactly one is empty, they are unequal.
        /// </summary>
        public static bool JsonEquals(string firstJson, string secondJson)
        {
            if (firstJson == secondJson)
                return true;

            var xor = (string.IsNullOrEmpty(firstJson) != string.IsNullOrEmpty(secondJson));

            if (xor)
                return false;

            if (string.IsNullOrEmpty(firstJson) && string.IsNullOrEmpty(secondJson))
                return true;

            // Each side must deserialize to an object; any other root, such as an array, becomes
            // null through the as cast.
            var serializer = new JavaScriptSerializer();
            var firstEntry = serializer.DeserializeObject(firstJson) as Dictionary<string, object>;
            var secondEntry = serializer.DeserializeObject(secondJson) as Dictionary<string, object>;
            return (JsonObjectsEquals(firstEntry, secondEntry));
        }


        /// <summary>
        /// Recursive structural comparison over the values DeserializeObject produces: object[] for
        /// arrays, Dictionary&lt;string, object&gt; for objects and boxed scalars for everything
        /// else. At each level both sides must be of the same kind.
        /// </summary>
        private static bool JsonObjectsEquals(object firstJson, object secondJson)
        {
            var xor = ((firstJson == null) != (secondJson == null));

            if (xor)
                return false;

            if (firstJson == null && secondJson == null)
                return true;

            var firstArray = firstJson as object[];
            var secondArray = secondJson as object[];

            xor = ((firstArray == null) != (secondArray == null));

            if (xor)
                return false;

            if (firstArray != null)
            {
                if (firstArray.Length != secondArray.Length)
                    return false;
                
                // Arrays match only when every element matches the element at the same position,
                // so order matters.
                return !firstArray.Where((t, i) => !JsonObjectsEquals(t, secondArray[i])).Any();
            }

            var firstDict = firstJson as Dictionary<string, object>;
            var secondDict = secondJson as Dictionary<string, object>;

            xor = ((firstDict == null) != (secondDict == null));

            if (xor)
                return false;

            // Neither side is an array or an object, so the scalars are compared with
            // object.Equals.
            if (firstDict == null)
                return object.Equals(firstJson, secondJson);

            // Objects with a different number of keys are never equal.
            if (firstDict.Count != secondDict.Count)
                return false;

            // Key order does not matter. Once the counts are equal, finding every key of the first
            // object in the second with an equal value proves the match.
            foreach (var t in firstDict.Keys)
            {
                if (secondDict.ContainsKey(t))
                {
                    if (JsonObjectsEquals(firstDict[t], secondDict[t]))
                        continue;

                    return false;
                }
                return false;
            }

            return true;
        }
    }
}
