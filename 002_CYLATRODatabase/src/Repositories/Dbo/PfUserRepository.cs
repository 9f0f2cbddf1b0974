/*
 * Reads pf_user rows through the base, by kUser or by cId1, and adds FindBynAktiv, which lists
 * every user whose nAktiv column matches a given flag.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Shared.Extensions;

    public class PfUserRepository : PfUserRepositoryBase
    {
        public PfUserRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public PfUserRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public PfUserRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }

        public IEnumerable<PfUserEntity> FindBynAktiv(Boolean nAktiv)
        {
            // The flag is sent as a number through Convert.ToInt32, so true becomes 1 and false
            // becomes 0. The query has no TOP, so every matching row is returned.
            return
                GetConnection().Query<PfUserEntity>(
                    "SELECT * FROM [dbo].[pf_user] WHERE [nAktiv]=@nAktiv",
                    new[]
                        {
                            new SqlParameter("@nAktiv", SqlDbType.NVarChar) { Value = Convert.ToInt32(nAktiv) }
                        });
        }
    }
}
