/*
 * Exposes tMassEinheit rows through its base, whose Get looks up one row by kMassEinheit and
 * yields null if none matches. The constructors only pass their connection on.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;

    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Shared.Extensions;

    public class MassEinheitRepository : MassEinheitRepositoryBase
    {
        public MassEinheitRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public MassEinheitRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public MassEinheitRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
