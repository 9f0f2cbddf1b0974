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
    /// Repository für <see cref="ShopConnectorFunktionEntity"/>
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class ShopConnectorFunktionRepositoryBase : EntityRepository<ShopConnectorFunktionEntity>
    {
        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopConnectorFunktionRepository".
        /// </summary>
        public ShopConnectorFunktionRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopConnectorFunktionRepository".
        /// </summary>
        public ShopConnectorFunktionRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopConnectorFunktionRepository".
        /// </summary>
        public ShopConnectorFunktionRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Standard Select token.
        /// </summary>
        protected virtual T Get<T>(int shopId)
            where T : ShopConnectorFunktionEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tShopConnectorFunktion] WHERE [kShop]=@shopId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@shopId", SqlDbType.Int) {Value = shopId}).FirstOrDefault();
        }

        /// <inheritdoc cref="EntityRepository{ShopConnectorFunktionEntity}"/>
        public ShopConnectorFunktionEntity Get(int shopId)
        {
            return Get<ShopConnectorFunktionEntity>(shopId);
        }

        /// <inheritdoc cref="EntityRepository{ShopConnectorFunktionEntity}"/>
        public IList<ShopConnectorFunktionEntity> FindByShopId(IEnumerable<int> keys)
        {
            List<ShopConnectorFunktionEntity> result = new List<ShopConnectorFunktionEntity>();

            foreach (var items in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                result.AddRange(GetConnection()
                    .FindAllWhere<ShopConnectorFunktionEntity>($"WHERE tShopConnectorFunktion.kShop IN ({String.Join<int>(" ,", items)})"));
            }

            return result;
        }
    }
}
