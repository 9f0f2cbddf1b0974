using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Database.Entities.Dbo;
using CYLATRO.Keys;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CYLATRO.Database.Repositories.Dbo
{
    /// <summary>
    /// Adds shop-key look-ups, bulk create-or-update and single-row delete to the tShopSprache
    /// repository.
    /// </summary>
    public class ShopSpracheRepository : ShopSpracheRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the ShopSpracheRepository class.
        /// </summary>
        public ShopSpracheRepository(DbConnectionFactory factory)
          : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopSpracheRepository class.
        /// </summary>
        public ShopSpracheRepository(IDbConnection connection, bool disposeConnection)
          : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopSpracheRepository class.
        /// </summary>
        public ShopSpracheRepository(IDatabaseConnection connection)
          : base(connection)
        {
        }

        public void CreateOrUpdate(IEnumerable<ShopSpracheEntity> items)
        {
            // The whole sequence goes to the connection in one call, with null for the second
            // argument.
            GetConnection().CreateOrUpdate(items, null);
        }

        /// <summary>
        /// Gets all the ShopSprache by shopKey.
        /// </summary>

        public IList<ShopSpracheEntity> FindByShop(ShopKey shopKey)
        {
            // A null shopKey filters on kWebShop = 0 rather than throwing.
            return GetConnection().FindAllWhere<ShopSpracheEntity>($@"WHERE kWebShop = {shopKey?.kShop??0}");
        }

        public IList<ShopSpracheEntity> FindByShop(IEnumerable<ShopKey> shopKeys)
        {
            // Keys that are null or new are dropped before the batch query, so such a key never
            // matches a row. If every key is dropped, no query runs.
            return FindByWebShopId(shopKeys.Where(item => !item.IsNullOrNew()).Select(item => item.kShop));
        }

        public int Delete(ShopSpracheEntity shopSpracheEntity)
        {
            // Wraps the single entity in a one-item list so the batch Delete handles it. The
            // returned count comes from that call.
            return Delete(new List<ShopSpracheEntity>() { shopSpracheEntity });
        }
    }

}
