/*
 * Names an entity by its address and its EntityType.
 */
namespace WELSAVO.Interfaces
{
    public interface IPermittedEntityBase
    {
        string Address { get; set; }
        EntityType EntityType { get; set; }
    }
}
