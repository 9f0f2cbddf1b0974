/*
 * Reads table space usage by calling the sp_spaceused stored procedure with the table name as
 * objname. It maps the first result row to TableSize, or returns null when no row comes back.
 */
using System.Data;
using System.Linq;

namespace CYLATRO.Database.Maintenance
{
    public class DatabaseInformation
    {
        private readonly IDbConnection _connection;

        public DatabaseInformation(IDbConnection connection)
        {
            _connection = connection;
        }

        public TableSize GetTableSize(string tableName)
        {
            return _connection.QueryStoredProcedure<TableSize>("sp_spaceused", new { objname = tableName }).FirstOrDefault();
        }
    }
}
