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
    ///    Repository for accessing and updating data for entity FulfillerProductAttributeAtFfn (FulfillmentNetwork.tFulfillerProductAttributeAtFfn).
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class FulfillerProductAttributeAtFfnRepositoryBase : EntityRepository<Entities.FulfillmentNetwork.FulfillerProductAttributeAtFfnEntity>
    {
        #region Constructors
        public FulfillerProductAttributeAtFfnRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

          public FulfillerProductAttributeAtFfnRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }        
        
        public FulfillerProductAttributeAtFfnRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }        
        #endregion Constructors

        #region Methods
        protected virtual T Get<T>(int id) where T : Entities.FulfillmentNetwork.FulfillerProductAttributeAtFfnEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [FulfillmentNetwork].[tFulfillerProductAttributeAtFfn] WHERE [kFulfillerProductAttributeAtFfn]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@id", SqlDbType.Int) { Value = id }).FirstOrDefault();
        }

        public Entities.FulfillmentNetwork.FulfillerProductAttributeAtFfnEntity Get(int id)
        {
            return this.Get<Entities.FulfillmentNetwork.FulfillerProductAttributeAtFfnEntity>(id);
        }

        public IList<Entities.FulfillmentNetwork.FulfillerProductAttributeAtFfnEntity> FindByProductRefId(IEnumerable<int>keys)
        {
            var result = new List<Entities.FulfillmentNetwork.FulfillerProductAttributeAtFfnEntity>();
            
            foreach (var query in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                    result.AddRange(GetConnection().FindAllWhere<Entities.FulfillmentNetwork.FulfillerProductAttributeAtFfnEntity>("WHERE tFulfillerProductAttributeAtFfn.kProductRef IN (" + string.Join(" ,", query) + ")")); 
            }

            return result;
        }
        #endregion Methods
    }
}
