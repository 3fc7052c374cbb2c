/*
 * An entity given access, identified by address and entity type. The type is held as an enum and
 * exchanged as its name, and it is parsed case-sensitively, so an unknown name throws.
 */
using System;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class PermittedEntityJson
    {
        protected EntityType m_EntityType;

        public string address { get; set; }

        public string entityType {
            get { return m_EntityType.ToString(); }
            set { m_EntityType = (EntityType) Enum.Parse(typeof(EntityType), value, false); }
        }

        public PermittedEntityJson(string addr, EntityType type)
        {
            address = addr;
            m_EntityType = type;
        }

        public PermittedEntityJson() { }
    }
}
