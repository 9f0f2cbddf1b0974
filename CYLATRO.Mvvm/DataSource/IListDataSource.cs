namespace CYLATRO.Mvvm.DataSource;

/// <summary>
/// A data source whose items can be changed in bulk.
/// </summary>
public interface IListDataSource<T> : IDataSource<T>, IList<T>
{
    void AddRange(IEnumerable<T> items);

    /// <summary>
    /// Removes the items; true when any item was given.
    /// </summary>
    bool RemoveRange(IEnumerable<T> items);
}
