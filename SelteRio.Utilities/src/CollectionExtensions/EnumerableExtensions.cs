using System.Collections.Generic;
using System.Linq;

namespace SelteRio.CollectionExtensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// True for null too, so IsNotEmpty(null) is false.
        /// </summary>
        public static bool IsEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }

        public static bool IsNotEmpty<T>(this IEnumerable<T> items)
        {
            return !items.IsEmpty();
        }
    }
}
