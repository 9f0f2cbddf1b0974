/*
 * Adds no members to GutschriftPosRepositoryBase; each of the three constructors forwards its
 * factory or connection arguments to the base constructor.
 */
namespace CYLATRO.Database.Repositories.Dbo {
    using System.Data;
    
    public class GutschriftPosRepository : GutschriftPosRepositoryBase {
        public GutschriftPosRepository(DbConnectionFactory factory) : base(factory) {
        }

        public GutschriftPosRepository(IDbConnection connection, bool disposeConnection) : base(connection,  disposeConnection) {
        }

        public GutschriftPosRepository(IDatabaseConnection connection) : base(connection) {
        }
    }
}
