/*
 * Inherits the lookup of one tFeldTyp row by kFeldTyp, null when none comes back; the constructors
 * forward their connection arguments to the base class.
 */
namespace CYLATRO.Database.Repositories.Dbo {
    using System.Data;
    
    public class FeldTypRepository : FeldTypRepositoryBase {
        public FeldTypRepository(DbConnectionFactory factory) : base(factory) {
        }

        public FeldTypRepository(IDbConnection connection, bool disposeConnection) : base(connection,  disposeConnection) {
        }

        public FeldTypRepository(IDatabaseConnection connection) : base(connection) {
        }
    }
}
