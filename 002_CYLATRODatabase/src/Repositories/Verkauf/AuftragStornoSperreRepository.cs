/*
 * Concrete repository for Verkauf.tAuftragStornoSperre whose only query is the inherited Get by
 * kAuftragStornoSperre; its constructors forward connection setup unchanged.
 */
using CYLATRO.Database.Entities.Verkauf;
using CYLATRO.Shared.Extensions;
using cylatroTools.Linq;

namespace CYLATRO.Database.Repositories.Verkauf
{
    /// <summary>
    /// Accepts a factory, a raw IDbConnection with a dispose flag, or an IDatabaseConnection.
    /// </summary>
    public class AuftragStornoSperreRepository : AuftragStornoSperreRepositoryBase
    {
        /// <inheritdoc />
        public AuftragStornoSperreRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <inheritdoc />
        public AuftragStornoSperreRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(
            connection, disposeConnection)
        {
        }

        /// <inheritdoc />
        public AuftragStornoSperreRepository(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
