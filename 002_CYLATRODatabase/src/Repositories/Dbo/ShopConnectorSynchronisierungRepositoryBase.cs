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
    /// Repository für <see cref="ShopConnectorSynchronisierungEntity"/>
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class ShopConnectorSynchronisierungRepositoryBase : EntityRepository<ShopConnectorSynchronisierungEntity>
    {
        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopConnectorSynchronisierungRepository".
        /// </summary>
        public ShopConnectorSynchronisierungRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopConnectorSynchronisierungRepository".
        /// </summary>
        public ShopConnectorSynchronisierungRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopConnectorSynchronisierungRepository".
        /// </summary>
        public ShopConnectorSynchronisierungRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Standard Select token.
        /// </summary>
        protected virtual T Get<T>(int shopId, int entity)
            where T : ShopConnectorSynchronisierungEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tShopConnectorSynchronisierung] WHERE [kShop]=@shopId AND [nEntity]=@entity", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@shopId", SqlDbType.Int) {Value = shopId}, new SqlParameter("@entity", SqlDbType.Int) {Value = entity}).FirstOrDefault();
        }

        /// <inheritdoc cref="EntityRepository{ShopConnectorSynchronisierungEntity}"/>
        public ShopConnectorSynchronisierungEntity Get(int shopId, int entity)
        {
            return Get<ShopConnectorSynchronisierungEntity>(shopId, entity);
        }

        /// <inheritdoc cref="EntityRepository{ShopConnectorSynchronisierungEntity}"/>
        public IList<ShopConnectorSynchronisierungEntity> FindByShopId(IEnumerable<int> keys)
        {
            List<ShopConnectorSynchronisierungEntity> result = new List<ShopConnectorSynchronisierungEntity>();

            foreach (var items in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                result.AddRange(GetConnection()
                    .FindAllWhere<ShopConnectorSynchronisierungEntity>($"WHERE tShopConnectorSynchronisierung.kShop IN ({String.Join<int>(" ,", items)})"));
            }

            return result;
        }
    }
}
