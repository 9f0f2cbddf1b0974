namespace CYLATRO.Mvvm.DataSource;

/// <summary>
/// A data source that the grid pages through on the server instead of holding all items.
/// </summary>
public interface IQueryableDataSource : IDataSource
{
}
