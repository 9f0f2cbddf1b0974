/*
 * Concrete repository for order cancellations in Verkauf.tAuftragStorno; the base class looks one
 * up by kAuftrag and finds many by kAuftragStornogrund keys in batches.
 */
using CYLATRO.Database.Entities.Verkauf;
using CYLATRO.Shared.Extensions;
using cylatroTools.Linq;

namespace CYLATRO.Database.Repositories.Verkauf
{
    /// <summary>
    /// Adds nothing beyond the base class's queries.
    /// </summary>
    public class AuftragStornoRepository : AuftragStornoRepositoryBase
    {
        /// <inheritdoc />
        public AuftragStornoRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <inheritdoc />
        public AuftragStornoRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection,
            disposeConnection)
        {
        }

        /// <inheritdoc />
        public AuftragStornoRepository(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
