/*
 * Declares an interface whose implementers expose one read-only ItemType value.
 */
using DalmeDex.Engine.ManagedInterfaces;

namespace DalmeDex.Engine.ContentModule
{
    public interface IDistinctException
    {
        ItemType Item { get; }
    }
}
