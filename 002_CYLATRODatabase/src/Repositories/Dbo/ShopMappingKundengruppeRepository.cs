using System.Data;

using CYLATRO.Database;
using CYLATRO.Database.Entities.Dbo;

namespace CYLATRO.Database.Repositories.Dbo
{
    /// <inheritdoc cref="ShopMappingKundengruppeEntity"/>>
    public class ShopMappingKundengruppeRepository : ShopMappingKundengruppeRepositoryBase
    {
        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopMappingKundengruppeRepository".
        /// </summary>
        public ShopMappingKundengruppeRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopMappingKundengruppeRepository".
        /// </summary>
        public ShopMappingKundengruppeRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopMappingKundengruppeRepository".
        /// </summary>
        public ShopMappingKundengruppeRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
