/*
 * Adds no behaviour of its own: each constructor forwards its arguments to the generated base,
 * which supplies Get by invoice position key and FindByRechnungPositionId, querying keys in
 * batches of 300.
 */
#pragma warning disable CS1591

namespace CYLATRO.Database.Repositories.Rechnung
{
    using System.Data;

    public class RechnungPositionEckdatenRepository : RechnungPositionEckdatenRepositoryBase
    {
        public RechnungPositionEckdatenRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        public RechnungPositionEckdatenRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public RechnungPositionEckdatenRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}

#pragma warning restore CS1591
