/*
 * Concrete repository for ExterneRechnungEntity; neither it nor its base declares queries, so it
 * exposes only what EntityRepository provides.
 */
using CYLATRO.Database.Entities.Verkauf;
using CYLATRO.Shared.Extensions;
using cylatroTools.Linq;

namespace CYLATRO.Database.Repositories.Verkauf
{
    /// <summary>
    /// Constructors forward each connection form unchanged to the base class.
    /// </summary>
    public class ExterneRechnungRepository : ExterneRechnungRepositoryBase
    {
        /// <inheritdoc />
        public ExterneRechnungRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <inheritdoc />
        public ExterneRechnungRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(
            connection, disposeConnection)
        {
        }

        /// <inheritdoc />
        public ExterneRechnungRepository(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
