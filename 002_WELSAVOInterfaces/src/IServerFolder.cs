/*
 * Describes a server folder: its name, paths, room, id, update time and capabilities.
 */
using System;
using System.Collections.Generic;

namespace WELSAVO.Interfaces
{
    public interface IServerFolder
    {
        string Name { get; set; }
        string FullPath { get; set; }
        string Parent { get; set; }
        int Room { get; set; }
        /// <summary>
        /// This list has no setter, so a tree is built by adding to it.
        /// </summary>
        List<IServerFolder> Children { get; }
        int Id { get; set; }
        DateTime UpdateDate { get; set; }
        List<RoomCapabilities> Capabilities { get; }
    }
}
