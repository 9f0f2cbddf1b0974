/*
 * Gives callers a concrete repository for VcsLiteRechnungInvoiceByAmazonOffenerBelegEntity
 * records. Each constructor hands its factory, raw connection with its dispose flag, or database
 * connection straight to the generated base class, which only forwards it to EntityRepository and
 * defines no extra lookups.
 */
namespace CYLATRO.Database.Repositories.Amazon
{
    using System.Data;
    
    
    public class VcsLiteRechnungInvoiceByAmazonOffenerBelegRepository : VcsLiteRechnungInvoiceByAmazonOffenerBelegRepositoryBase
    {
        public VcsLiteRechnungInvoiceByAmazonOffenerBelegRepository(CYLATRO.Database.DbConnectionFactory factory) : 
                base(factory)
        {
        }
        
        public VcsLiteRechnungInvoiceByAmazonOffenerBelegRepository(IDbConnection connection, bool disposeConnection) : 
                base(connection, disposeConnection)
        {
        }
        
        public VcsLiteRechnungInvoiceByAmazonOffenerBelegRepository(CYLATRO.Database.IDatabaseConnection connection) : 
                base(connection)
        {
        }
    }
}
