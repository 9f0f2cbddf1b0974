namespace CYLATRO.Shared.Extensions
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            CodeGuard.ArgumentNotNull(source, nameof(source));
            CodeGuard.ArgumentNotNull(action, nameof(action));
            foreach (var item in source)
                action(item);
        }

        /// <summary>
        /// Copies the sequence into a list that callers cannot change.
        /// </summary>
        public static IReadOnlyCollection<T> ToReadOnly<T>(this IEnumerable<T> source)
        {
            CodeGuard.ArgumentNotNull(source, nameof(source));
            return source.ToList().AsReadOnly();
        }

        /// <summary>
        /// A sequence holding just this one item.
        /// </summary>
        public static IEnumerable<T> Yield<T>(this T item)
        {
            yield return item;
        }

        /// <summary>
        /// Splits the items into sets of at most <paramref name="setSize"/> and joins what <paramref name="factory"/> makes of each set.
        /// The default of 10 (the database layer's multiple-insert chunk size) keeps one UPDATE batch of even the widest
        /// entities under SQL Server's 2100 parameters.
        /// </summary>
        public static IEnumerable<TResult> FactorizeInSetsOf<T, TResult>(this IEnumerable<T> source, Func<IEnumerable<T>, IEnumerable<TResult>> factory, int setSize = 10)
        {
            CodeGuard.ArgumentNotNull(source, nameof(source));
            CodeGuard.ArgumentNotNull(factory, nameof(factory));
            return source.Chunk(setSize).SelectMany(set => factory(set));
        }

        /// <summary>
        /// True when the sequence has no element.
        /// </summary>
        public static bool IsEmpty<T>(this IEnumerable<T> source)
        {
            CodeGuard.ArgumentNotNull(source, nameof(source));
            return !source.Any();
        }

        /// <summary>
        /// True when the untyped sequence has no element.
        /// </summary>
        public static bool IsEmpty(this System.Collections.IEnumerable source)
        {
            CodeGuard.ArgumentNotNull(source, nameof(source));
            var enumerator = source.GetEnumerator();
            try
            {
                return !enumerator.MoveNext();
            }
            finally
            {
                (enumerator as IDisposable)?.Dispose();
            }
        }

        /// <summary>
        /// An array holding only the item.
        /// </summary>
        public static T[] YieldToArray<T>(this T item) => new[] { item };

        /// <summary>
        /// True when the sequence is null or has no element.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source) => source == null || !source.Any();

        /// <summary>
        /// Moves the item at oldIndex to newIndex (ObservableCollection.Move for any list).
        /// </summary>
        public static void Move<T>(this IList<T> list, int oldIndex, int newIndex)
        {
            CodeGuard.ArgumentNotNull(list, nameof(list));
            var item = list[oldIndex];
            list.RemoveAt(oldIndex);
            list.Insert(newIndex, item);
        }
    }
}
