/*
 * Declares no members of its own; each of the three constructors passes its arguments unchanged to
 * RechnungPositionTeilmengenKonfigurationRepositoryBase, so any lookup comes from that base.
 */
#pragma warning disable CS1591

namespace CYLATRO.Database.Repositories.Rechnung
{
    using System.Data;

    public class RechnungPositionTeilmengenKonfigurationRepository : RechnungPositionTeilmengenKonfigurationRepositoryBase
    {
        public RechnungPositionTeilmengenKonfigurationRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// disposeConnection is forwarded as given, so how the connection's lifetime is handled
        /// stays with the base chain.
        /// </summary>
        public RechnungPositionTeilmengenKonfigurationRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public RechnungPositionTeilmengenKonfigurationRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}

#pragma warning restore CS1591
