/*
 * Wraps a single settable value of type T, left default unless given to the constructor.
 */
namespace LeanManagedUtils
{
    public class CacheItem<T>
    {
        public CacheItem()
        {
        }

        public CacheItem(T value) : this()
        {
            this.Value = value;
        }

        public T Value { get; set; }
    }

}
