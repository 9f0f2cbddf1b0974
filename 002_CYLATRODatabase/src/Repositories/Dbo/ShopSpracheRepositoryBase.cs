using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using System.Diagnostics;
using cylatroTools.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Dbo;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Repositories.Dbo
{
    ///<summary>
    ///Repositoy for Database table: [dbo].[tShopSprache]
    ///</summary>    
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class ShopSpracheRepositoryBase : EntityRepository<ShopSpracheEntity>
    {
        /// <summary>
        /// Initializes a new instance of the ShopSpracheRepository class.
        /// </summary>
        public ShopSpracheRepositoryBase(DbConnectionFactory factory)
          : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopSpracheRepository class.
        /// </summary>
        public ShopSpracheRepositoryBase(IDbConnection connection, bool disposeConnection)
          : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopSpracheRepository class.
        /// </summary>
        public ShopSpracheRepositoryBase(IDatabaseConnection connection)
          : base(connection)
        {
        }

        protected virtual T Get<T>(int webShopId, int spracheId) where T : ShopSpracheEntity, new()
        {
            return GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [dbo].[tShopSprache] WHERE [kWebShop]=@webShopId AND [kSprache]=@spracheId",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@webShopId", SqlDbType.Int) { Value = webShopId },
                new SqlParameter("@spracheId", SqlDbType.Int) { Value = spracheId }
              ).FirstOrDefault();
        }

        public ShopSpracheEntity Get(int webShopId, int spracheId)
        {
            return this.Get<ShopSpracheEntity>(webShopId, spracheId);
        }
        public IList<ShopSpracheEntity> FindByWebShopId(IEnumerable<int> keys)
        {
            var result = new List<ShopSpracheEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
                result.AddRange(GetConnection().FindAllWhere<ShopSpracheEntity>($"WHERE tShopSprache.kWebShop IN ({string.Join(" ,", chunk)})"));
            return result;
        }
        public IList<ShopSpracheEntity> FindBySpracheId(IEnumerable<int> keys)
        {
            var result = new List<ShopSpracheEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
                result.AddRange(GetConnection().FindAllWhere<ShopSpracheEntity>($"WHERE tShopSprache.kSprache IN ({string.Join(" ,", chunk)})"));
            return result;
        }
    }

}
