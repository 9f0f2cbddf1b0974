/*
 * Exposes a System.Data.SqlClient SqlParameter held by the implementing object.
 */
using System.Data.SqlClient;

namespace CYLATRO.Database
{
    public interface IWrappedSqlParameter
    {
        SqlParameter Parameter { get; }
    }
}
