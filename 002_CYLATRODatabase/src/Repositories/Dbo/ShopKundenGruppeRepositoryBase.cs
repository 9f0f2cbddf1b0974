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
    /// Repository für <see cref="ShopKundenGruppeEntity"/>
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class ShopKundenGruppeRepositoryBase : EntityRepository<ShopKundenGruppeEntity>
    {
        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopKundenGruppeRepository".
        /// </summary>
        public ShopKundenGruppeRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopKundenGruppeRepository".
        /// </summary>
        public ShopKundenGruppeRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Konstruktor für eine Instanz des Repository "ShopKundenGruppeRepository".
        /// </summary>
        public ShopKundenGruppeRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Standard Select token.
        /// </summary>
        protected virtual T Get<T>(int id)
            where T : ShopKundenGruppeEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tShopKundenGruppe] WHERE [kShopKundengruppe]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@id", SqlDbType.Int) {Value = id}).FirstOrDefault();
        }

        /// <inheritdoc cref="EntityRepository{ShopKundenGruppeEntity}"/>
        public ShopKundenGruppeEntity Get(int id)
        {
            return Get<ShopKundenGruppeEntity>(id);
        }

        /// <inheritdoc cref="EntityRepository{ShopKundenGruppeEntity}"/>
        public IList<ShopKundenGruppeEntity> FindByWebShopId(IEnumerable<int> keys)
        {
            List<ShopKundenGruppeEntity> result = new List<ShopKundenGruppeEntity>();

            foreach (var items in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                result.AddRange(GetConnection()
                    .FindAllWhere<ShopKundenGruppeEntity>($"WHERE tShopKundenGruppe.kWebShop IN ({String.Join<int>(" ,", items)})"));
            }

            return result;
        }

        /// <inheritdoc cref="EntityRepository{ShopKundenGruppeEntity}"/>
        public IList<ShopKundenGruppeEntity> FindByKundenGruppeId(IEnumerable<int> keys)
        {
            List<ShopKundenGruppeEntity> result = new List<ShopKundenGruppeEntity>();

            foreach (var items in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                result.AddRange(GetConnection()
                    .FindAllWhere<ShopKundenGruppeEntity>($"WHERE tShopKundenGruppe.kKundenGruppe IN ({String.Join<int>(" ,", items)})"));
            }

            return result;
        }
    }
}
