using System.CodeDom.Compiler;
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
    ///    Repository for accessing and updating data for entity MerchantProductUpdateQueue (FulfillmentNetwork.tMerchantProductUpdateQueue).
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class MerchantProductUpdateQueueRepositoryBase : EntityRepository<Entities.FulfillmentNetwork.MerchantProductUpdateQueueEntity>
    {
        #region Constructors
        public MerchantProductUpdateQueueRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

          public MerchantProductUpdateQueueRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }        
        
        public MerchantProductUpdateQueueRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }        
        #endregion Constructors

        #region Methods
        protected virtual T Get<T>(int id) where T : Entities.FulfillmentNetwork.MerchantProductUpdateQueueEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [FulfillmentNetwork].[tMerchantProductUpdateQueue] WHERE [kMerchantProductUpdateQueue]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@id", SqlDbType.Int) { Value = id }).FirstOrDefault();
        }

        public Entities.FulfillmentNetwork.MerchantProductUpdateQueueEntity Get(int id)
        {
            return this.Get<Entities.FulfillmentNetwork.MerchantProductUpdateQueueEntity>(id);
        }
        #endregion Methods
    }
}
