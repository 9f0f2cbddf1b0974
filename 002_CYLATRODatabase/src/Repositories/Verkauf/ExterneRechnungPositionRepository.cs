/*
 * Concrete repository for external invoice line entities; the base class's FindByExterneRechnungId
 * reads them from vExterneRechnungPosition by kExterneRechnung in key batches, and this class adds
 * only constructors.
 */
using CYLATRO.Database.Entities.Verkauf;
using CYLATRO.Shared.Extensions;
using cylatroTools.Linq;

namespace CYLATRO.Database.Repositories.Verkauf
{
    public class ExterneRechnungPositionRepository : ExterneRechnungPositionRepositoryBase
    {
        /// <inheritdoc />
        public ExterneRechnungPositionRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <inheritdoc />
        public ExterneRechnungPositionRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(
            connection, disposeConnection)
        {
        }

        /// <inheritdoc />
        public ExterneRechnungPositionRepository(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
