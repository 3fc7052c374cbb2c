/*
 * Adds a display name to the address and type of IPermittedEntityBase.
 */
namespace WELSAVO.Interfaces
{
    public interface IPermittedEntityName : IPermittedEntityBase
    {
        string Name { get; set; }
    }
}
