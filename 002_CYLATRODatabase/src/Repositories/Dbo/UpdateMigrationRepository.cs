/*
 * Adds an insert operation to the generated migration-record repository. Each constructor passes
 * its connection source straight to the base class, and Create writes one entity through that
 * connection.
 */
using CYLATRO.Database.Entities.Dbo;

using System.Data;
using static CYLATRO.Shared.Extensions.EnumerableExtensions;


namespace CYLATRO.Database.Repositories.Dbo
{
    public class UpdateMigrationRepository : UpdateMigrationRepositoryBase
    {
        public UpdateMigrationRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public UpdateMigrationRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public UpdateMigrationRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        public void Create(UpdateMigrationEntity entity)
        {
            // Uses the default SQL timeout and logging options. The kUpdateMigration key is an
            // identity column, and SqlId should be unique under the UQ_dbo_tUpdateMigration_cSqlId
            // constraint.
            GetConnection().Create(entity.Yield(), Sql.DefaultTimeout, DbLoggingOptions.Default);
        }

    }
}
