using System.Collections.Generic;
using System.Data;
using System.Linq;

using CYLATRO.Database;
using CYLATRO.Database.Entities.Dbo;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Keys;

namespace CYLATRO.Database.Repositories.Dbo
{
    /// <inheritdoc cref="ShopKundenGruppeEntity"/>>
    public class ShopKundenGruppeRepository : ShopKundenGruppeRepositoryBase
    {
        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopKundenGruppeRepository".
        /// </summary>
        public ShopKundenGruppeRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopKundenGruppeRepository".
        /// </summary>
        public ShopKundenGruppeRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopKundenGruppeRepository".
        /// </summary>
        public ShopKundenGruppeRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
        /// <summary>
        /// Alle ShopKundenGruppen der angegebenen Shops werden aktualisiert oder eingefügt
        /// </summary>
        public void CreateOrUpdate(IEnumerable<ShopKundenGruppeEntity>  items)
        {
            // Passing null leaves the second argument's handling to the connection's
            // CreateOrUpdate.
            GetConnection().CreateOrUpdate(items, null);
        }
        /// <summary>
        /// Gibt alle <see cref="ShopKundenGruppeEntity"/>-Objekte des angegebenen Shops zurück
        /// </summary>
        public IList<ShopKundenGruppeEntity> FindByShop(ShopKey shopKey)
        {
            // A null key falls back to shop id 0, so the query still runs and matches only rows
            // stored with kWebShop 0.
            return GetConnection().FindAllWhere<ShopKundenGruppeEntity>($"WHERE kWebShop = {shopKey?.kShop ?? 0}");
        }
        /// <summary>
        /// Gibt alle Einträge der angegebenen Shops zurück
        /// </summary>
        public IList<ShopKundenGruppeEntity> FindByShop(IEnumerable<ShopKey> shopKeys)
        {
            // Null and unsaved keys are dropped first, so only stored shops are queried; the base
            // method removes duplicate ids and queries in batches of 300.
            return FindByWebShopId(shopKeys.Where(item => !item.IsNullOrNew()).Select(item => item.kShop));
        }
        /// <inheritdoc cref="DbConnectionExtensions.Delete{T}(IDatabaseConnection, IEnumerable{T}, int)"/>
        public int Delete(ShopKundenGruppeEntity shopKundenGruppeEntity)
        {
            // The single entity is wrapped in a list so the base bulk delete handles it; the
            // return value is whatever count that delete reports.
            return base.Delete(new List<ShopKundenGruppeEntity> { shopKundenGruppeEntity });
        }   
    }
}
