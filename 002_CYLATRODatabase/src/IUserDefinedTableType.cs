/*
 * An enumerable of SqlDataRecord rows with a Name, the row form that SQL Server table-valued
 * parameters accept.
 */
using System.Collections.Generic;
using Microsoft.SqlServer.Server;

namespace CYLATRO.Database
{
    public interface IUserDefinedTableType : IEnumerable<SqlDataRecord>
    {
        string Name { get; }
    }
}
