/*
 * Takes all its behaviour from its base: a single-row lookup on tMassEinheitSprache by unit id and
 * language id, and FindByMassEinheitId, which de-duplicates ids and passes them to InSetsOf with a
 * group size of 300.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;

    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Shared.Extensions;

    public class MassEinheitSpracheRepository : MassEinheitSpracheRepositoryBase
    {
        public MassEinheitSpracheRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public MassEinheitSpracheRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public MassEinheitSpracheRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
