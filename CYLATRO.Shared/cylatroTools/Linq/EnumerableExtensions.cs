namespace cylatroTools.Linq
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Splits the sequence into consecutive sets of at most <paramref name="setSize"/> items (the last may be smaller).
        /// </summary>
        public static IEnumerable<List<T>> InSetsOf<T>(this IEnumerable<T> source, int setSize)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            if (setSize <= 0) throw new ArgumentOutOfRangeException(nameof(setSize));

            return source.Chunk(setSize).Select(set => set.ToList());
        }

        /// <summary>
        /// The sequence as a list: a list is handed back as it is, anything else is copied.
        /// </summary>
        public static List<T> AsList<T>(this IEnumerable<T> source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));

            return source as List<T> ?? source.ToList();
        }
    }
}
