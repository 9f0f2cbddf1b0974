/*
 * Concrete repository whose base fetches tKundenGruppe by kKundenGruppe or, through
 * FindByKundenDrucktextId, by kKundenDrucktext; duplicate keys are dropped before batching, so
 * passing 5, 5, 7 sends one query with two values.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database;

    /// <summary>
    /// For CRUD operations on <see cref="CYLATRO.Database.Entities.Dbo.KundenGruppeEntity"/>.
    /// </summary>
    public class KundenGruppeRepository : KundenGruppeRepositoryBase
    {
        #region Constructors
        public KundenGruppeRepository(DbConnectionFactory factory) : base(factory) { }
        public KundenGruppeRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection) { }
        public KundenGruppeRepository(IDatabaseConnection connection) : base(connection) { }
        #endregion
    }
}
