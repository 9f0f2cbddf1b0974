/*
 * Exposes trechnungsadresse rows. The base reads a single row by kRechnungsAdresse and yields null
 * when no row has that id, and the constructors only hand their connection over.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;

    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Shared.Extensions;

    public class RechnungsadresseRepository : RechnungsadresseRepositoryBase
    {
        public RechnungsadresseRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public RechnungsadresseRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public RechnungsadresseRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
