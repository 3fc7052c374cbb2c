/*
 * Base of the JSON objects, adding an objType field and a ToString that serializes the object
 * through JsonConversion.
 */
using Newtonsoft.Json;
using System;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public abstract class BaseJson
    {
        /// <summary>
        /// The serializer skips this public wrapper, and the private nullable m_ObjType below
        /// carries the JSON value instead.
        /// </summary>
        [JsonIgnore]
        public JsonObjectTypes ObjType
        {
            get { return m_ObjType.GetValueOrDefault(JsonObjectTypes.UNDEFINED); }
            set
            {
                // Setting UNDEFINED stores null, and the getter maps null back to UNDEFINED, so
                // both read the same while the backing field stays unset.
                if (JsonObjectTypes.UNDEFINED.Equals(value))
                {
                    m_ObjType = null;
                }
                else
                {
                    m_ObjType = value;
                }
            }
        }

        [JsonProperty(PropertyName = "objType")]
        private JsonObjectTypes? m_ObjType { get; set; }

        public override String ToString()
        {
            return JsonConversion.SerializeObject(this, true);
        }
    }
}
