namespace CYLATRO.Framework.Core.Tools.Linq;

public static class EnumerableExtensions
{
    /// <summary>
    /// Sorts by a comparison of two elements; elements that compare equal keep their order.
    /// </summary>
    public static IOrderedEnumerable<T> OrderBy<T>(this IEnumerable<T> source, Comparison<T> comparison)
    {
        return source.OrderBy(x => x, Comparer<T>.Create(comparison));
    }
}
