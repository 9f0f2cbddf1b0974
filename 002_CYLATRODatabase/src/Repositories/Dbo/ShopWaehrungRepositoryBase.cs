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
    ///Repositoy for Database table: [dbo].[tShopWaehrung]
    ///</summary>    
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class ShopWaehrungRepositoryBase : EntityRepository<ShopWaehrungEntity>
    {
        /// <summary>
        /// Initializes a new instance of the ShopWaehrungRepository class.
        /// </summary>
        public ShopWaehrungRepositoryBase(DbConnectionFactory factory)
          : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopWaehrungRepository class.
        /// </summary>
        public ShopWaehrungRepositoryBase(IDbConnection connection, bool disposeConnection)
          : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopWaehrungRepository class.
        /// </summary>
        public ShopWaehrungRepositoryBase(IDatabaseConnection connection)
          : base(connection)
        {
        }

        protected virtual T Get<T>(int webShopId, int waehrungId) where T : ShopWaehrungEntity, new()
        {
            return GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [dbo].[tShopWaehrung] WHERE [kWebShop]=@webShopId AND [kWaehrung]=@waehrungId",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@webShopId", SqlDbType.Int) { Value = webShopId },
                new SqlParameter("@waehrungId", SqlDbType.Int) { Value = waehrungId }
              ).FirstOrDefault();
        }

        public ShopWaehrungEntity Get(int webShopId, int waehrungId)
        {
            return this.Get<ShopWaehrungEntity>(webShopId, waehrungId);
        }
        public IList<ShopWaehrungEntity> FindByWebShopId(IEnumerable<int> keys)
        {
            var result = new List<ShopWaehrungEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
                result.AddRange(GetConnection().FindAllWhere<ShopWaehrungEntity>($"WHERE tShopWaehrung.kWebShop IN ({string.Join(" ,", chunk)})"));
            return result;
        }
        public IList<ShopWaehrungEntity> FindByWaehrungId(IEnumerable<int> keys)
        {
            var result = new List<ShopWaehrungEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
                result.AddRange(GetConnection().FindAllWhere<ShopWaehrungEntity>($"WHERE tShopWaehrung.kWaehrung IN ({string.Join(" ,", chunk)})"));
            return result;
        }
    }

}
