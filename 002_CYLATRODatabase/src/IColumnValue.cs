/*
 * Read-only view of a column's name, bound parameter name, value and size.
 */
namespace CYLATRO.Database
{
    public interface IColumnValue
    {
        string ColumnName { get; }
        string ParameterName { get; }
        object Value { get; }
        int? ColumnSize { get; }
    }
}
