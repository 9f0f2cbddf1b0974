/*
 * Looks up VcsSelfInvoiceEntity rows through the inherited Get, keyed by an int VCS data id. It
 * reads at most one row of [Amazon].[tVcsSelfInvoice] where kVCSData matches and returns null when
 * no row matches.
 */
namespace CYLATRO.Database.Repositories.Amazon
{
    using System.Data;
    
    
    public class VcsSelfInvoiceRepository : VcsSelfInvoiceRepositoryBase
    {
        public VcsSelfInvoiceRepository(CYLATRO.Database.DbConnectionFactory factory) : 
                base(factory)
        {
        }
        
        public VcsSelfInvoiceRepository(IDbConnection connection, bool disposeConnection) : 
                base(connection, disposeConnection)
        {
        }
        
        public VcsSelfInvoiceRepository(CYLATRO.Database.IDatabaseConnection connection) : 
                base(connection)
        {
        }
    }
}
