/*
 * Thin repository for eBay item product compliance entities whose three constructors forward a
 * connection factory, a raw connection with its dispose flag, or a wrapped connection unchanged to
 * the base class.
 */
using System.Data;

namespace CYLATRO.Database.Repositories.Ebay
{
    public class EbayItemProductComplianceRepository : EbayItemProductComplianceRepositoryBase 
    {
        public EbayItemProductComplianceRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }
        public EbayItemProductComplianceRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }
        public EbayItemProductComplianceRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
