/*
 * Inherits the generated lookups unchanged: Get by kRechnungPositionFile, plus searches by
 * position, invoice or file key that drop duplicate keys before sending them in IN lists of up to
 * 300.
 */
#pragma warning disable CS1591

namespace CYLATRO.Database.Repositories.Rechnung
{
    using System.Data;

    public class RechnungPositionFileRepository : RechnungPositionFileRepositoryBase
    {
        public RechnungPositionFileRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        public RechnungPositionFileRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public RechnungPositionFileRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}

#pragma warning restore CS1591
