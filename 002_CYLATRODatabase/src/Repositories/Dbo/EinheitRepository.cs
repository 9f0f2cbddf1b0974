/*
 * Inherits the lookup of one tEinheit row by kEinheit from its base class; each constructor passes
 * its connection arguments on unchanged.
 */
namespace CYLATRO.Database.Repositories.Dbo {
    using System.Data;
    
    public class EinheitRepository : EinheitRepositoryBase {
        public EinheitRepository(DbConnectionFactory factory) : base(factory) {
        }

        public EinheitRepository(IDbConnection connection, bool disposeConnection) : base(connection,  disposeConnection) {
        }

        public EinheitRepository(IDatabaseConnection connection) : base(connection) {
        }
    }
}
