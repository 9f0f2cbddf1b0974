/*
 * Adds no members; the three constructors only forward to the generated base, whose Get returns
 * the first row matching kRechnungPositionEigenschaft, or null when no row matches.
 */
#pragma warning disable CS1591

namespace CYLATRO.Database.Repositories.Rechnung
{
    using System.Data;

    public class RechnungPositionEigenschaftRepository : RechnungPositionEigenschaftRepositoryBase
    {
        public RechnungPositionEigenschaftRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        public RechnungPositionEigenschaftRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public RechnungPositionEigenschaftRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}

#pragma warning restore CS1591
