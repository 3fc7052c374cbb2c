/*
 * Pairs an entity's external id with its entity type value.
 */
namespace WELSAVO.Interfaces
{
    public class ListDataSingleEntity
    {
        public string entityExternalId { get; set; }
        public SingleListDataEntityType entityType { get; set; }

    }
}
