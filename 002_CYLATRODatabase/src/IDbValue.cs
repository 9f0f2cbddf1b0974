/*
 * A value tied to a column name and a parameter name; Connect receives an IDbDataParameter, and
 * GetSqlValue is kept separate from Value.
 */
using System.Data;

namespace CYLATRO.Database
{
    public interface IDbValue
    {
        void Connect(IDbDataParameter parameter);
        object? GetSqlValue();
        string ColumnName { get; }
        string ParameterName { get; }
        object? Value { get; }
    }
}
