namespace CYLATRO.Shared.Extensions
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Adds the items one by one (an ObservableCollection raises one change per item).
        /// </summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            CodeGuard.ArgumentNotNull(collection, nameof(collection));
            CodeGuard.ArgumentNotNull(items, nameof(items));
            if (collection is List<T> list)
            {
                list.AddRange(items);
                return;
            }

            foreach (var item in items.ToList())
                collection.Add(item);
        }
    }
}
