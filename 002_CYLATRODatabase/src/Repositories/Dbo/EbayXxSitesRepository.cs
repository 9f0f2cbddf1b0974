/*
 * Exposes its base class's single-row lookup of ebay_xx_sites by SiteID, which returns null when
 * no row comes back; the constructors only forward connections.
 */
namespace CYLATRO.Database.Repositories.Dbo {
    using System.Data;
    
    public class EbayXxSitesRepository : EbayXxSitesRepositoryBase {
        public EbayXxSitesRepository(DbConnectionFactory factory) : base(factory) {
        }

        public EbayXxSitesRepository(IDbConnection connection, bool disposeConnection) : base(connection,  disposeConnection) {
        }

        public EbayXxSitesRepository(IDatabaseConnection connection) : base(connection) {
        }
    }
}
