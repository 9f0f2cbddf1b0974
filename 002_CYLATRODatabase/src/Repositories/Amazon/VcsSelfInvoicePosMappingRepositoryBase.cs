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
    public class VcsSelfInvoicePosMappingRepositoryBase : EntityRepository<VcsSelfInvoicePosMappingEntity>
    {
        public VcsSelfInvoicePosMappingRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }
        
        public VcsSelfInvoicePosMappingRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        
        public VcsSelfInvoicePosMappingRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }
        
        public VcsSelfInvoicePosMappingEntity Get(int amazonBestellungPosId, int bestellPosId, int vCSDataId)
        {
            return this.Get<VcsSelfInvoicePosMappingEntity>(amazonBestellungPosId, bestellPosId, vCSDataId);
        }
        
        protected virtual T Get<T>(int amazonBestellungPosId, int bestellPosId, int vCSDataId) where T : VcsSelfInvoicePosMappingEntity, new()
        {
            return this.GetConnection().Query<T>("SELECT TOP(1) * FROM [Amazon].[tVcsSelfInvoicePosMapping] WHERE [kAmazonBestellungPos]=@amazonBestellungPosId AND [kBestellPos]=@bestellPosId AND [kVCSData]=@vCSDataId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@amazonBestellungPosId", SqlDbType.Int)
                        {
                            Value = amazonBestellungPosId,
                        }, new SqlParameter("@bestellPosId", SqlDbType.Int)
                        {
                            Value = bestellPosId,
                        }, new SqlParameter("@vCSDataId", SqlDbType.Int)
                        {
                            Value = vCSDataId,
                        }).FirstOrDefault();
        }
    }
}
