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
using cylatroTools.Linq;

namespace CYLATRO.Database.Repositories.SCX
{
    public class ShippingRuleRepository : ShippingRuleRepositoryBase
    {
        #region Constructors

        public ShippingRuleRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public ShippingRuleRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public ShippingRuleRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        #endregion

        public IList<ShippingRuleEntity> FindByShopId(IEnumerable<int> keys)
        {
            var result = new List<ShippingRuleEntity>();

            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                result.AddRange(
                    GetConnection().Query<ShippingRuleEntity>(
                    @"SELECT
	tShippingRule.kShippingRule,
	tShippingRule.kChannel,
	tShippingRule.cCarrierId,
	tShippingRule.cDisplayName,
    tShopScx.kShop
FROM SCX.tShippingRule
JOIN dbo.tShopScx ON tShopScx.kChannel = tShippingRule.kChannel
WHERE tShopScx.kShop IN (" + string.Join(" ,", chunk) + ")")
                );
            }

            return result;
        }
    }
    
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class ShippingRuleRepositoryBase : EntityRepository<ShippingRuleEntity>
    {
        #region Constructors

        public ShippingRuleRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        public ShippingRuleRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public ShippingRuleRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }

        #endregion

        #region Custom Finder Methods

        protected virtual T Get<T>(int id) where T : ShippingRuleEntity, new()
        {
            return GetConnection().Query<T>(
                @"SELECT TOP(1) * FROM [SCX].[tShippingRule] WHERE [kShippingRule]=@id",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@id", SqlDbType.Int) { Value = id }).FirstOrDefault();
        }

        public ShippingRuleEntity Get(int id) => Get<ShippingRuleEntity>(id);

        public virtual T GetByChannelIdAndByCarrierId<T>(int channelId, string carrierId) where T : ShippingRuleEntity, new()
        {
            return GetConnection().Query<T>(
                @"SELECT TOP(1) * FROM [SCX].[tShippingRule] WHERE [kChannel]=@channelId AND [cCarrierId]=@carrierId",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@channelId", SqlDbType.Int) { Value = channelId },
                new SqlParameter("@carrierId", SqlDbType.NVarChar) { Value = carrierId }).FirstOrDefault();
        }

        public IList<ShippingRuleEntity> FindByChannelId(IEnumerable<int> keys)
        {
            var result = new List<ShippingRuleEntity>();

            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                result.AddRange(GetConnection().FindAllWhere<ShippingRuleEntity>(
                    @"WHERE tShippingRule.kChannel IN (" + string.Join(" ,", chunk) + ")")
                );
            }
            return result;
        }

        #endregion
    }
}
