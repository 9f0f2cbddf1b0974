using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using CYLATRO.Database;
using CYLATRO.Database.Entities;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Database.Repositories;
using cylatroTools.Linq;
using log4net;

namespace CYLATRO.Database.Repositories.FulfillmentNetwork
{
    /// <summary>
    ///    Repository for accessing and updating data for entity MerchantProductAttributes (FulfillmentNetwork.tMerchantProductAttributes).
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class MerchantProductAttributesRepositoryBase : EntityRepository<Entities.FulfillmentNetwork.MerchantProductAttributesEntity>
    {
        #region Constructors
        public MerchantProductAttributesRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

          public MerchantProductAttributesRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }        
        
        public MerchantProductAttributesRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }        
        #endregion Constructors
    }
}
