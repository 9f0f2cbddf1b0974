/*
 * Gives access to tPlattform rows. Its base looks up one row whose nPlattform equals the given int
 * and returns null when there is none.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;

    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Shared.Extensions;

    public class PlattformRepository : PlattformRepositoryBase
    {
        public PlattformRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public PlattformRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public PlattformRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
