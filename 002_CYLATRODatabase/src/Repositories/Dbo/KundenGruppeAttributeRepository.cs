/*
 * Concrete repository whose base fetches tKundenGruppeAttribute rows by kKundenGruppeAttribute or,
 * through FindByKundenGruppeId, by kKundenGruppe, splitting the keys into distinct batches of 300,
 * so 650 keys cost three queries (300, 300, 50).
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database;

    /// <summary>
    /// For CRUD operations on <see cref="CYLATRO.Database.Entities.Dbo.KundenGruppeAttributeEntity"/>.
    /// </summary>
    public class KundenGruppeAttributeRepository : KundenGruppeAttributeRepositoryBase
    {
        #region Constructors
        public KundenGruppeAttributeRepository(DbConnectionFactory factory) : base(factory) { }
        public KundenGruppeAttributeRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection) { }
        public KundenGruppeAttributeRepository(IDatabaseConnection connection) : base(connection) { }
        #endregion
    }
}
