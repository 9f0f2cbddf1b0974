using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using CYLATRO.Database.Entities.SCX;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Database.Structure;
using CYLATRO.Shared.Extensions;
using cylatroTools.Linq;

namespace CYLATRO.Database.Repositories.SCX
{
    public class ShippingRuleMappingRepository : ShippingRuleMappingRepositoryBase
    {
        #region Constructors

        public ShippingRuleMappingRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public ShippingRuleMappingRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public ShippingRuleMappingRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        #endregion

        public IList<ShippingRuleMappingEntity> FindByShopId(IEnumerable<int> keys)
        {
            var result = new List<ShippingRuleMappingEntity>();

            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                result.AddRange(GetConnection().FindAllWhere<ShippingRuleMappingEntity>(
                    @"WHERE tShippingRuleMapping.kShop IN (" + string.Join(" ,", chunk) + ")")
                );
            }

            return result;
        }
    }
    
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class ShippingRuleMappingRepositoryBase : EntityRepository<ShippingRuleMappingEntity>
    {
        #region Constructors

        public ShippingRuleMappingRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        public ShippingRuleMappingRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public ShippingRuleMappingRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }

        #endregion

        #region Custom Finder Methods

        protected virtual T Get<T>(int versandartId, int shopId) where T : ShippingRuleMappingEntity, new()
        {
            return GetConnection().Query<T>(
                @"SELECT TOP(1) * FROM [SCX].[tShippingRuleMapping] WHERE [kVersandart]=@versandartId AND [kShop]=@shopId",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@versandartId", SqlDbType.Int) { Value = versandartId },
                new SqlParameter("@shopId", SqlDbType.Int) { Value = shopId }).FirstOrDefault();
        }

        public ShippingRuleMappingEntity Get(int versandartId, int shopId) => Get<ShippingRuleMappingEntity>(versandartId, shopId);

        #endregion
    }
}
