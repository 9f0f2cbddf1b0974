/*
 * Inherits reads of tEinheitSprache by the kEinheit and kSprache pair, plus per-column queries
 * that split distinct keys into batches of 300.
 */
namespace CYLATRO.Database.Repositories.Dbo {
    using System.Data;
    
    public class EinheitSpracheRepository : EinheitSpracheRepositoryBase {
        public EinheitSpracheRepository(DbConnectionFactory factory) : base(factory) {
        }

        public EinheitSpracheRepository(IDbConnection connection, bool disposeConnection) : base(connection,  disposeConnection) {
        }

        public EinheitSpracheRepository(IDatabaseConnection connection) : base(connection) {
        }
    }
}
