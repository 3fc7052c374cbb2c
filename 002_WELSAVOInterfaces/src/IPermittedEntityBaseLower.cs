/*
 * Has the same two members as IPermittedEntityBase in lower case; the two interfaces are
 * unrelated.
 */
namespace WELSAVO.Interfaces
{
    public interface IPermittedEntityBaseLower
    {
        string address { get; set; }
        EntityType entityType { get; set; }
    }
}
