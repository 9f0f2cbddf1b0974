namespace CYLATRO.Database.Repositories.Amazon
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Data.SqlClient;
    using log4net;
    
    using System.Data;
    using CYLATRO.Database;
    using CYLATRO.Database.ResultSetReaders;
    
    using CYLATRO.Database.Entities.Amazon;
    
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    public class VcsLiteRechnungInvoiceByAmazonOffenerBelegRepositoryBase : EntityRepository<VcsLiteRechnungInvoiceByAmazonOffenerBelegEntity>
    {
        public VcsLiteRechnungInvoiceByAmazonOffenerBelegRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }
        
        public VcsLiteRechnungInvoiceByAmazonOffenerBelegRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        
        public VcsLiteRechnungInvoiceByAmazonOffenerBelegRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
