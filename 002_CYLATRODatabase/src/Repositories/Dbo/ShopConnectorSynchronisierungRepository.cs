using System.Data;

using CYLATRO.Database;
using CYLATRO.Database.Entities.Dbo;

namespace CYLATRO.Database.Repositories.Dbo
{
    /// <inheritdoc cref="ShopConnectorSynchronisierungEntity"/>>
    public class ShopConnectorSynchronisierungRepository : ShopConnectorSynchronisierungRepositoryBase
    {
        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopConnectorSynchronisierungRepository".
        /// </summary>
        public ShopConnectorSynchronisierungRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopConnectorSynchronisierungRepository".
        /// </summary>
        public ShopConnectorSynchronisierungRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopConnectorSynchronisierungRepository".
        /// </summary>
        public ShopConnectorSynchronisierungRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
