// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Mvvm.Native;

public static class EnumerableExtensions
{
    public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
    {
        foreach (var item in source)
        {
            action(item);
        }
    }

    /// <summary>Sorts ascending or descending as the direction says.</summary>
    public static IOrderedEnumerable<T> OrderBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector, System.ComponentModel.ListSortDirection sortDirection) =>
        sortDirection == System.ComponentModel.ListSortDirection.Ascending ? source.OrderBy(keySelector) : source.OrderByDescending(keySelector);
}
