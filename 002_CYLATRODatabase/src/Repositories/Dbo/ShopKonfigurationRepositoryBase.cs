using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Dynamic;
using System.Linq;
using System.Data.SqlClient;
using System.ComponentModel.DataAnnotations;

using cylatroTools;
using cylatroTools.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Builder;
using CYLATRO.Database.Entities;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Keys;

using CYLATRO.Database.Entities.Dbo;

using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Repositories.Dbo
{
    /// <summary>
    /// Repository für <see cref="ShopKonfigurationEntity"/>
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class ShopKonfigurationRepositoryBase : EntityRepository<ShopKonfigurationEntity>
    {
        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopKonfigurationRepository".
        /// </summary>
        public ShopKonfigurationRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopKonfigurationRepository".
        /// </summary>
        public ShopKonfigurationRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopKonfigurationRepository".
        /// </summary>
        public ShopKonfigurationRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Standard Select token.
        /// </summary>
        protected virtual T Get<T>(int shopId)
            where T : ShopKonfigurationEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tShopKonfiguration] WHERE [kShop]=@shopId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@shopId", SqlDbType.Int) {Value = shopId}).FirstOrDefault();
        }

        /// <inheritdoc cref="EntityRepository{ShopKonfigurationEntity}"/>
        public ShopKonfigurationEntity Get(int shopId)
        {
            return Get<ShopKonfigurationEntity>(shopId);
        }

        /// <inheritdoc cref="EntityRepository{ShopKonfigurationEntity}"/>
        public IList<ShopKonfigurationEntity> FindByShopId(IEnumerable<int> keys)
        {
            List<ShopKonfigurationEntity> result = new List<ShopKonfigurationEntity>();

            foreach (var items in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                result.AddRange(GetConnection()
                    .FindAllWhere<ShopKonfigurationEntity>($"WHERE tShopKonfiguration.kShop IN ({String.Join<int>(" ,", items)})"));
            }

            return result;
        }
    }
}
