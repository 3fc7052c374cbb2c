using System;
using System.Runtime.Serialization;

namespace GallaVia.Workspaces
{
    /// <summary>
    /// Defines to whom a document may be forwarded.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum ForwardTypes
    {
        /// <summary>
        /// Members are data-contract members, so renaming them changes the serialized form.
        /// </summary>
        [EnumMember]
        RECEIPIENTS_ONLY = 0,

        /// <summary>
        /// The member name spelling is part of the serialized contract and must stay as is.
        /// </summary>
        [EnumMember]
        ANYONE_WITH_RECEIPIENTS_DOMAIN = 1,

        [EnumMember]
        EVERYONE = 2
    }
}
