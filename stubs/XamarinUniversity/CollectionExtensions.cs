// Stands in for XamU.Infrastructure (not served by any registry here): AddRange for observable collections.
using System.Collections.Generic;

namespace XamarinUniversity.Infrastructure
{
    public static class CollectionExtensions
    {
        // One Add per item, so each raises its own CollectionChanged event.
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }
    }
}
