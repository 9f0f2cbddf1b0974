/*
 * Only forwards its constructors to the generated base, which fetches one invoice position by key
 * and finds positions by invoice, order position, tax key or tax class in 300-key batches.
 */
#pragma warning disable CS1591

namespace CYLATRO.Database.Repositories.Rechnung
{
    using System.Data;

    public class RechnungPositionRepository : RechnungPositionRepositoryBase
    {
        public RechnungPositionRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        public RechnungPositionRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public RechnungPositionRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}

#pragma warning restore CS1591
