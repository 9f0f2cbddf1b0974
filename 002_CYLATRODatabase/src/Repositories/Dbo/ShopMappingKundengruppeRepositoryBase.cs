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
    /// Repository für <see cref="ShopMappingKundengruppeEntity"/>
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class ShopMappingKundengruppeRepositoryBase : EntityRepository<ShopMappingKundengruppeEntity>
    {
        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopMappingKundengruppeRepository".
        /// </summary>
        public ShopMappingKundengruppeRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopMappingKundengruppeRepository".
        /// </summary>
        public ShopMappingKundengruppeRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopMappingKundengruppeRepository".
        /// </summary>
        public ShopMappingKundengruppeRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Standard Select token.
        /// </summary>
        protected virtual T Get<T>(int kundengruppeId, int shopId)
            where T : ShopMappingKundengruppeEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tShopMappingKundengruppe] WHERE [kKundengruppe]=@kundengruppeId AND [kShop]=@shopId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@kundengruppeId", SqlDbType.Int) {Value = kundengruppeId}, new SqlParameter("@shopId", SqlDbType.Int) {Value = shopId}).FirstOrDefault();
        }

        /// <inheritdoc cref="EntityRepository{ShopMappingKundengruppeEntity}"/>
        public ShopMappingKundengruppeEntity Get(int kundengruppeId, int shopId)
        {
            return Get<ShopMappingKundengruppeEntity>(kundengruppeId, shopId);
        }

        /// <inheritdoc cref="EntityRepository{ShopMappingKundengruppeEntity}"/>
        public IList<ShopMappingKundengruppeEntity> FindByKundengruppeId(IEnumerable<int> keys)
        {
            List<ShopMappingKundengruppeEntity> result = new List<ShopMappingKundengruppeEntity>();

            foreach (var items in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                result.AddRange(GetConnection()
                    .FindAllWhere<ShopMappingKundengruppeEntity>($"WHERE tShopMappingKundengruppe.kKundengruppe IN ({String.Join<int>(" ,", items)})"));
            }

            return result;
        }

        /// <inheritdoc cref="EntityRepository{ShopMappingKundengruppeEntity}"/>
        public IList<ShopMappingKundengruppeEntity> FindByShopId(IEnumerable<int> keys)
        {
            List<ShopMappingKundengruppeEntity> result = new List<ShopMappingKundengruppeEntity>();

            foreach (var items in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                result.AddRange(GetConnection()
                    .FindAllWhere<ShopMappingKundengruppeEntity>($"WHERE tShopMappingKundengruppe.kShop IN ({String.Join<int>(" ,", items)})"));
            }

            return result;
        }
    }
}
