/*
 * Compares IVDR items by Id alone, for sets, dictionaries and Distinct; passing a null item
 * throws.
 */
using System.Collections.Generic;

namespace WELSAVO.Interfaces
{
    public class VDREqualityComparer : IEqualityComparer<IVDR>
    {
        public bool Equals(IVDR x, IVDR y)
        {
            return x.Id == y.Id;
        }

        public int GetHashCode(IVDR obj)
        {
            return obj.Id.GetHashCode();
        }
    }
}
