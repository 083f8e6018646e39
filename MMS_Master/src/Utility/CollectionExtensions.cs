/*
 * Adds a Linq-based check that treats a null sequence like one with no elements.
 */
using System.Linq;
using System.Collections.Generic;

namespace MMS_Master.Utility
{
    public static class CollectionExtensions
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }
    }
}
