namespace CYLATRO.Database.Repositories.Amazon
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Data.SqlClient;
    using System.Linq;
    using log4net;
    
    using System.Data;
    using CYLATRO.Database;
    using CYLATRO.Database.ResultSetReaders;
    
    using CYLATRO.Database.Entities.Amazon;
    
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    public class VcsSelfInvoiceRepositoryBase : EntityRepository<VcsSelfInvoiceEntity>
    {
        public VcsSelfInvoiceRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }
        
        public VcsSelfInvoiceRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        
        public VcsSelfInvoiceRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }
        
        public VcsSelfInvoiceEntity Get(int vCSDataId)
        {
            return this.Get<VcsSelfInvoiceEntity>(vCSDataId);
        }
        
        protected virtual T Get<T>(int vCSDataId) where T : VcsSelfInvoiceEntity, new()
        {
            return this.GetConnection().Query<T>("SELECT TOP(1) * FROM [Amazon].[tVcsSelfInvoice] WHERE [kVCSData]=@vCSDataId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@vCSDataId", SqlDbType.Int)
                        {
                            Value = vCSDataId,
                        }).FirstOrDefault();
        }
    }
}
