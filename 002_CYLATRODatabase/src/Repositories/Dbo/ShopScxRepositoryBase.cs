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
    ///Repositoy for Database table: [dbo].[tShopScx]
    ///</summary>    
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class ShopScxRepositoryBase : EntityRepository<ShopScxEntity>
    {
        /// <summary>
        /// Initializes a new instance of the ShopScxRepository class.
        /// </summary>
        public ShopScxRepositoryBase(DbConnectionFactory factory)
          : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopScxRepository class.
        /// </summary>
        public ShopScxRepositoryBase(IDbConnection connection, bool disposeConnection)
          : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopScxRepository class.
        /// </summary>
        public ShopScxRepositoryBase(IDatabaseConnection connection)
          : base(connection)
        {
        }

        protected virtual T Get<T>(int id) where T : ShopScxEntity, new()
        {
            return GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [dbo].[tShopScx] WHERE [kShopScx]=@id",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@id", SqlDbType.Int) { Value = id }
              ).FirstOrDefault();
        }

        public ShopScxEntity Get(int id)
        {
            return this.Get<ShopScxEntity>(id);
        }

        public virtual T GetBySellerIdAndByChannelId<T>(string sellerId, int channelId) where T : ShopScxEntity, new()
        {
            return GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [dbo].[tShopScx] WHERE [cSellerId]=@sellerId AND [kChannel]=@channelId",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@sellerId", SqlDbType.NVarChar) { Value = sellerId },
                new SqlParameter("@channelId", SqlDbType.Int) { Value = channelId }
              ).FirstOrDefault();
        }
        public IList<ShopScxEntity> FindByChannelId(IEnumerable<int> keys)
        {
            var result = new List<ShopScxEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
                result.AddRange(GetConnection().FindAllWhere<ShopScxEntity>($"WHERE tShopScx.kChannel IN ({string.Join(" ,", chunk)})"));
            return result;
        }
    }
}
