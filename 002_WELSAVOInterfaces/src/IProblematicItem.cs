/*
 * Pairs an item id with the server errors reported for that item.
 */
using System.Collections.Generic;

namespace WELSAVO.Interfaces
{
    public interface IProblematicItem
    {
        string ItemId { get; set; }
        List<IServerError> ServerErrors { get; }
    }
}
