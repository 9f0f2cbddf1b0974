/*
 * Adds nothing to its base class, which reads ebay_usertexte rows by kEbayUserTexte, or by
 * kEbayUser in batches of 300 distinct keys.
 */
namespace CYLATRO.Database.Repositories.Dbo {
    using System.Data;
    
    public class EbayUsertexteRepository : EbayUsertexteRepositoryBase {
        public EbayUsertexteRepository(DbConnectionFactory factory) : base(factory) {
        }

        public EbayUsertexteRepository(IDbConnection connection, bool disposeConnection) : base(connection,  disposeConnection) {
        }

        public EbayUsertexteRepository(IDatabaseConnection connection) : base(connection) {
        }
    }
}
