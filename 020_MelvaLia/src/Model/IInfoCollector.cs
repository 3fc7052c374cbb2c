/*
 * Declares a generic contract for gathering one value of type T.
 */
namespace MelvaLia.Model
{
    interface IInfoCollector<T>
    {
        T CollectInfo();
    }
}
