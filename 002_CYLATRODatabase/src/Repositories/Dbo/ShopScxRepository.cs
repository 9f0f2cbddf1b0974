using System.Collections.Generic;
using System.Data;
using System.Linq;
using CYLATRO.Database.Entities.Dbo;
using CYLATRO.Shared.Extensions;
using cylatroTools.Linq;

namespace CYLATRO.Database.Repositories.Dbo
{
    /// <summary>
    /// Adds a batch look-up by shop id to the tShopScx repository.
    /// </summary>
    public class ShopScxRepository : ShopScxRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the ShopScxRepository class.
        /// </summary>
        public ShopScxRepository(DbConnectionFactory factory)
          : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopScxRepository class.
        /// </summary>
        public ShopScxRepository(IDbConnection connection, bool disposeConnection)
          : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopScxRepository class.
        /// </summary>
        public ShopScxRepository(IDatabaseConnection connection)
          : base(connection)
        {
        }
        public IList<ShopScxEntity> FindByShopId(IEnumerable<int> keys)
        {
            var result = new List<ShopScxEntity>();
            // Ids are de-duplicated, then sent in groups of at most 300, one query per group, so
            // 650 distinct ids run as 300, 300 and 50. An empty input runs no query and returns an
            // empty list.
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
                result.AddRange(GetConnection().FindAllWhere<ShopScxEntity>($"WHERE tShopScx.kShop IN ({string.Join(" ,", chunk)})"));
            return result;
        }


    }
}
