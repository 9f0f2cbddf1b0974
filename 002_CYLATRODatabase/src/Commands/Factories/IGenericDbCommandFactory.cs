/*
 * Builds IDbCommand objects on a caller-supplied IDbConnection. The count, delete and row-exists
 * commands take IColumnValues, which holds the values and a qualified table name, while the
 * object-exists command takes only a name string.
 */
using System.Data;
using CYLATRO.Database.Commands.Entities;

namespace CYLATRO.Database.Commands.Factories
{
    public interface IGenericDbCommandFactory
    {
        IDbCommand GetCountCommand(IDbConnection connection, IColumnValues columns);
        IDbCommand GetDeleteCommand(IDbConnection connection, IColumnValues columns);
        IDbCommand GetExistsObjectCommand(IDbConnection connection, string objectName);
        IDbCommand GetExistsRowCommand(IDbConnection connection, IColumnValues columns);
    }
}
