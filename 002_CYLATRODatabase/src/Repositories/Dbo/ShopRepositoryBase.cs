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
    ///Repositoy for Database table: [dbo].[tShop]
    ///</summary>    
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class ShopRepositoryBase : EntityRepository<ShopEntity>
    {
        /// <summary>
        /// Initializes a new instance of the ShopRepository class.
        /// </summary>
        public ShopRepositoryBase(DbConnectionFactory factory)
          : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopRepository class.
        /// </summary>
        public ShopRepositoryBase(IDbConnection connection, bool disposeConnection)
          : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopRepository class.
        /// </summary>
        public ShopRepositoryBase(IDatabaseConnection connection)
          : base(connection)
        {
        }

        protected virtual T Get<T>(int id) where T : ShopEntity, new()
        {
            return GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [dbo].[tShop] WHERE [kShop]=@id",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@id", SqlDbType.Int) { Value = id }
              ).FirstOrDefault();
        }

        public ShopEntity Get(int id)
        {
            return this.Get<ShopEntity>(id);
        }

        public IList<ShopEntity> FindByFirmaId(IEnumerable<int> keys)
        {
            var result = new List<ShopEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
                result.AddRange(GetConnection().FindAllWhere<ShopEntity>($"WHERE tShop.kFirma IN ({string.Join(" ,", chunk)})"));
            return result;
        }
    }

}
