namespace CYLATRO.Database.Repositories.Ebay
{
    using System.Data;
    using System.Data.SqlClient;
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Database.Entities.Ebay;

    [System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    public class ProductComplianceRepositoryBase : EntityRepository<ProductComplianceEntity>
    {
        public ProductComplianceRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }
        
        public ProductComplianceRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        
        public ProductComplianceRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
