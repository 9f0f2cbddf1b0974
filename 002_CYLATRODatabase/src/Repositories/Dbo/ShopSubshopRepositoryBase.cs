using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Data.SqlClient;
using cylatroTools.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Dbo;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Repositories.Dbo
{
    ///<summary>
    ///Repositoy for Database table: [dbo].[tShopSubshop]
    ///</summary>    
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class ShopSubshopRepositoryBase : EntityRepository<ShopSubshopEntity>
    {
        /// <summary>
        /// Initializes a new instance of the ShopSubshopRepository class.
        /// </summary>
        public ShopSubshopRepositoryBase(DbConnectionFactory factory)
          : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopSubshopRepository class.
        /// </summary>
        public ShopSubshopRepositoryBase(IDbConnection connection, bool disposeConnection)
          : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopSubshopRepository class.
        /// </summary>
        public ShopSubshopRepositoryBase(IDatabaseConnection connection)
          : base(connection)
        {
        }

        protected virtual T Get<T>(int id) where T : ShopSubshopEntity, new()
        {
            return GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [dbo].[tShopSubshop] WHERE [kShopSubshop]=@id",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@id", SqlDbType.Int) { Value = id }
              ).FirstOrDefault();
        }

        public ShopSubshopEntity Get(int id)
        {
            return this.Get<ShopSubshopEntity>(id);
        }
        public IList<ShopSubshopEntity> FindByShopId(IEnumerable<int> keys)
        {
            var result = new List<ShopSubshopEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
                result.AddRange(GetConnection().FindAllWhere<ShopSubshopEntity>($"WHERE tShopSubshop.kShop IN ({string.Join(" ,", chunk)})"));
            return result;
        }
    }

}
