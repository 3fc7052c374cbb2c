using System.Collections.Generic;

namespace WELSAVO.Interfaces
{
    /// <summary>
    /// Represents a batch of members, of one type.
    /// </summary>
    public struct Members
    {
        /// <summary>
        /// The type of the members
        /// </summary>
        public string ObjType { get; set; }
        /// <summary>
        /// List of the user members (only if the ObjType is "user)
        /// </summary>
        public List<string> UserMembers { get; set; }
    }
}
