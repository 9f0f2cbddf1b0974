/*
 * Offers three ways to build the repository: from a connection factory, from a raw IDbConnection
 * with a disposeConnection flag, or from an IDatabaseConnection. Each argument is passed to the
 * base unchanged.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;

    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Shared.Extensions;

    public class ShopConnectorFunktionRepository : ShopConnectorFunktionRepositoryBase
    {
        public ShopConnectorFunktionRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public ShopConnectorFunktionRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public ShopConnectorFunktionRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
