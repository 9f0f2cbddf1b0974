using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Database.Entities.Dbo;
using CYLATRO.Keys;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CYLATRO.Database.Repositories.Dbo
{
    /// <summary>
    /// Adds shop-key look-ups, bulk create-or-update and single-row delete to the tShopWaehrung
    /// repository.
    /// </summary>
    public class ShopWaehrungRepository : ShopWaehrungRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the ShopWaehrungRepository class.
        /// </summary>
        public ShopWaehrungRepository(DbConnectionFactory factory)
          : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopWaehrungRepository class.
        /// </summary>
        public ShopWaehrungRepository(IDbConnection connection, bool disposeConnection)
          : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopWaehrungRepository class.
        /// </summary>
        public ShopWaehrungRepository(IDatabaseConnection connection)
          : base(connection)
        {
        }


        public void CreateOrUpdate(IEnumerable<ShopWaehrungEntity> items)
        {
            // The whole sequence goes to the connection in one call, with null for the second
            // argument.
            GetConnection().CreateOrUpdate(items, null);
        }

        /// <summary>
        /// Gets all the ShopWaehrung by shopKey.
        /// </summary>

        public IList<ShopWaehrungEntity> FindByShop(ShopKey shopKey)
        {
            // A null shopKey filters on kWebShop = 0 rather than throwing.
            return GetConnection().FindAllWhere<ShopWaehrungEntity>($@"WHERE kWebShop = {shopKey?.kShop??0}");
        }

        public IList<ShopWaehrungEntity> FindByShop(IEnumerable<ShopKey> shopKeys)
        {
            // Null or new keys are removed before the batch query by kWebShop, so they never match
            // a row. An all-dropped list runs no query.
            return FindByWebShopId(shopKeys.Where(item => !item.IsNullOrNew()).Select(item => item.kShop));
        }

        public int Delete(ShopWaehrungEntity shopWaehrungEntity)
        {
            // Wraps the single entity in a one-item list so the batch Delete handles it. The
            // returned count comes from that call.
            return Delete(new List<ShopWaehrungEntity>() { shopWaehrungEntity });
        }
    }

}
