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

namespace CYLATRO.Database.Repositories.Ebay
{
    /// <summary>
    ///    Repository for accessing and updating data for entity EbayItemCustomPolicies (Ebay.vEbayItemCustomPolicies).
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class EbayItemCustomPoliciesRepositoryBase : EntityRepository<Entities.Ebay.EbayItemCustomPoliciesEntity>
    {
        #region Constructors
        public EbayItemCustomPoliciesRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

          public EbayItemCustomPoliciesRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }        
        
        public EbayItemCustomPoliciesRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }        
        #endregion Constructors
    }
}
