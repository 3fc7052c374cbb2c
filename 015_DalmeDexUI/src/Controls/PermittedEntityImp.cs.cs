/*
 * Stores an address, an entity type and a name behind the IPermittedEntityName interface. The
 * constructor fills all three fields, and each property reads or overwrites one field directly, so
 * values can change after construction.
 */
using WELSAVO.Interfaces;

namespace DalmeDex.UI.Controls
{
    public class PermittedEntityImp : IPermittedEntityName
    {
        private string m_address;
        private EntityType m_entityType;
        private string m_name;

        /// <summary>
        /// Arguments are stored unchecked, so null or empty strings reach callers of Address and
        /// Name as given.
        /// </summary>
        public PermittedEntityImp(string address, EntityType entityType, string name)
        {
            m_address = address; 
            m_entityType = entityType; 
            m_name = name;    
        }

        public string Address
        {
            get
            {
                return m_address;
            }
            set
            {
                m_address = value;
            }
        }
        public EntityType EntityType
        {
            get
            {
                return m_entityType;
            }
            set
            {
                m_entityType = value;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
    }
}
