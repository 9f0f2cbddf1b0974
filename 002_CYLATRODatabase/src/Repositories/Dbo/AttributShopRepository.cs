/*
 * Serves tAttributShop rows through its base. Get(attributId, shopId) returns the first row
 * matching both keys, or null. FindByAttributId and FindByShopId drop duplicate keys and run one
 * query per batch of 300.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database.Entities.Dbo;

    public class AttributShopRepository : AttributShopRepositoryBase
    {
        public AttributShopRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// The disposeConnection flag is passed to the base unchanged.
        /// </summary>
        public AttributShopRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public AttributShopRepository(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
