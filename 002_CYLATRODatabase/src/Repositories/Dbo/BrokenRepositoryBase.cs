namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using System.Data.SqlClient;
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Database.Entities.Dbo;

    [System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    public class BrokenRepositoryBase : EntityRepository<BrokenEntity>
    {
        public BrokenRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }
        
        public BrokenRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        
        public BrokenRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
