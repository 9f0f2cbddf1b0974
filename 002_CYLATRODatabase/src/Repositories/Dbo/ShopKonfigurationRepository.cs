using System.Data;

using CYLATRO.Database;
using CYLATRO.Database.Entities.Dbo;

namespace CYLATRO.Database.Repositories.Dbo
{
    /// <inheritdoc cref="ShopKonfigurationEntity"/>>
    public class ShopKonfigurationRepository : ShopKonfigurationRepositoryBase
    {
        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopKonfigurationRepository".
        /// </summary>
        public ShopKonfigurationRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopKonfigurationRepository".
        /// </summary>
        public ShopKonfigurationRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopKonfigurationRepository".
        /// </summary>
        public ShopKonfigurationRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
