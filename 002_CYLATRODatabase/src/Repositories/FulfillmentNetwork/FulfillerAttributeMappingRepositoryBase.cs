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
    ///    Repository for accessing and updating data for entity FulfillerAttributeMapping (FulfillmentNetwork.tFulfillerAttributeMapping).
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class FulfillerAttributeMappingRepositoryBase : EntityRepository<Entities.FulfillmentNetwork.FulfillerAttributeMappingEntity>
    {
        #region Constructors
        public FulfillerAttributeMappingRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

          public FulfillerAttributeMappingRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }        
        
        public FulfillerAttributeMappingRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }        
        #endregion Constructors

        #region Methods
        protected virtual T Get<T>(int id) where T : Entities.FulfillmentNetwork.FulfillerAttributeMappingEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [FulfillmentNetwork].[tFulfillerAttributeMapping] WHERE [kFulfillerAttributeMapping]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@id", SqlDbType.Int) { Value = id }).FirstOrDefault();
        }

        public Entities.FulfillmentNetwork.FulfillerAttributeMappingEntity Get(int id)
        {
            return this.Get<Entities.FulfillmentNetwork.FulfillerAttributeMappingEntity>(id);
        }

        public IList<Entities.FulfillmentNetwork.FulfillerAttributeMappingEntity> FindByAttributId(IEnumerable<int>keys)
        {
            var result = new List<Entities.FulfillmentNetwork.FulfillerAttributeMappingEntity>();
            
            foreach (var query in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                    result.AddRange(GetConnection().FindAllWhere<Entities.FulfillmentNetwork.FulfillerAttributeMappingEntity>("WHERE tFulfillerAttributeMapping.kAttribut IN (" + string.Join(" ,", query) + ")")); 
            }

            return result;
        }
        #endregion Methods
    }
}
