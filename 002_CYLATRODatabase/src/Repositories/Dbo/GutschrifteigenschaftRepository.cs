/*
 * Inherits tgutschrifteigenschaft lookups by kGutschriftEigenschaft and by kEigenschaftWert or
 * kGutschriftPos; 650 distinct keys, for example, run as three queries of 300, 300 and 50.
 */
namespace CYLATRO.Database.Repositories.Dbo {
    using System.Data;
    
    public class GutschrifteigenschaftRepository : GutschrifteigenschaftRepositoryBase {
        public GutschrifteigenschaftRepository(DbConnectionFactory factory) : base(factory) {
        }

        public GutschrifteigenschaftRepository(IDbConnection connection, bool disposeConnection) : base(connection,  disposeConnection) {
        }

        public GutschrifteigenschaftRepository(IDatabaseConnection connection) : base(connection) {
        }
    }
}
