/*
 * Converts RoomCapabilities lists to and from comma-separated name text and compares two lists as
 * sets.
 */
using System.Collections.Generic;
using System.Linq;

namespace WELSAVO.Interfaces
{
    public static class RoomCapabilitiesEx
    {
        public static string Merge(this IEnumerable<RoomCapabilities> capabilities)
        {
            if (capabilities == null) return null;
            // Null gives null and an empty list gives ""; e.g. [A, B] gives "A,B", using the enum
            // names.
            return string.Join(",", capabilities.Select(x => x.ToString()).ToArray());
        }

        /// <summary>
        /// This is a two-way set comparison: {A} compared with {A,B} is false. Order and duplicates
        /// are ignored.
        /// </summary>
        public static bool AreEqual(this IEnumerable<RoomCapabilities> capabilities, IEnumerable<RoomCapabilities> otherCapabilities)
        {
            // The same reference, including both being null, counts as equal; exactly one null
            // does not.
            if (capabilities == otherCapabilities) return true;
            if (capabilities == null || otherCapabilities == null) return false;
            return capabilities.Except(otherCapabilities).Count() == 0 && otherCapabilities.Except(capabilities).Count() == 0;
        }

        public static List<RoomCapabilities> Parse(string mergedCapabilities)
        {
            // Keeps only exact, case-sensitive enum names, so "A, B" keeps A but drops " B"
            // because of its space. Null or empty text gives null, so an empty list merged and
            // parsed back comes out as null.
            if (!string.IsNullOrEmpty(mergedCapabilities))
                return mergedCapabilities.Split(',').Where(x => System.Enum.IsDefined(typeof(RoomCapabilities), x)).Select(x => (RoomCapabilities)System.Enum.Parse(typeof(RoomCapabilities), x)).ToList();
            return null;
        }
    }
}
