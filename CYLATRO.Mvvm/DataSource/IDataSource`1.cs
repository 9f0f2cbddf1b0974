/*
 * Adds typed enumeration to IDataSource and declares no members.
 */
namespace CYLATRO.Mvvm.DataSource;

public interface IDataSource<T> : IDataSource, IEnumerable<T>
{
}
