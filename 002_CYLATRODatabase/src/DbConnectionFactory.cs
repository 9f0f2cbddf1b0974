/*
 * A parameterless delegate that supplies an IDbConnection each time it is invoked.
 */
using System.Data;

namespace CYLATRO.Database
{
    public delegate IDbConnection DbConnectionFactory();
}
