using System.Collections.Generic;

namespace SelteRio.Utilities
{
    public static class CollectionUtils
    {
        /// <summary>
        /// True for a null list too.
        /// </summary>
        public static bool IsNullOrEmptyIList<T>(this IList<T> list)
        {
            return list == null || list.Count == 0;
        }
    }
}
