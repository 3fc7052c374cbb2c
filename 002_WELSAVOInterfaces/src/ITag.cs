/*
 * Declares a generic named tag: a tagName string with a value of type T.
 */
using System;

namespace WELSAVO.Interfaces
{
    public interface ITag<T>
    {
        String tagName { get; set; }
        T tagValue { get; set; }
    }
}
