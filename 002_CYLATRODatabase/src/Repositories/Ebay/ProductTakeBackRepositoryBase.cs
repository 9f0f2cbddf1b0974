namespace CYLATRO.Database.Repositories.Ebay
{
    using System.Data;
    using System.Data.SqlClient;
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Database.Entities.Ebay;

    [System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    public class ProductTakeBackRepositoryBase : EntityRepository<ProductTakeBackEntity>
    {
        public ProductTakeBackRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }
        
        public ProductTakeBackRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        
        public ProductTakeBackRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
