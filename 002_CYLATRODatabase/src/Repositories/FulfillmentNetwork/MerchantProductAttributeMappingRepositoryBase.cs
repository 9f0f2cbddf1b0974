using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Entities;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Database.Repositories;
using cylatroTools.Linq;
using log4net;

namespace CYLATRO.Database.Repositories.FulfillmentNetwork
{
    /// <summary>
    ///    Repository for accessing and updating data for entity MerchantProductAttributeMapping (FulfillmentNetwork.tMerchantProductAttributeMapping).
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class MerchantProductAttributeMappingRepositoryBase : EntityRepository<Entities.FulfillmentNetwork.MerchantProductAttributeMappingEntity>
    {
        #region Constructors
        public MerchantProductAttributeMappingRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

          public MerchantProductAttributeMappingRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }        
        
        public MerchantProductAttributeMappingRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }        
        #endregion Constructors

        #region Methods
        protected virtual T Get<T>(int attributId) where T : Entities.FulfillmentNetwork.MerchantProductAttributeMappingEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [FulfillmentNetwork].[tMerchantProductAttributeMapping] WHERE [kAttribut]=@attributId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@attributId", SqlDbType.Int) { Value = attributId }).FirstOrDefault();
        }

        public Entities.FulfillmentNetwork.MerchantProductAttributeMappingEntity Get(int attributId)
        {
            return this.Get<Entities.FulfillmentNetwork.MerchantProductAttributeMappingEntity>(attributId);
        }

        public IList<Entities.FulfillmentNetwork.MerchantProductAttributeMappingEntity> FindByAttributId(IEnumerable<int>keys)
        {
            var result = new List<Entities.FulfillmentNetwork.MerchantProductAttributeMappingEntity>();
            
            foreach (var query in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                    result.AddRange(GetConnection().FindAllWhere<Entities.FulfillmentNetwork.MerchantProductAttributeMappingEntity>("WHERE tMerchantProductAttributeMapping.kAttribut IN (" + string.Join(" ,", query) + ")")); 
            }

            return result;
        }
        #endregion Methods
    }
}
