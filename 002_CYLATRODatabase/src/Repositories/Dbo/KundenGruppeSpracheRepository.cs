/*
 * Concrete repository for KundenGruppeSpracheEntity that adds no members, so callers get only what
 * KundenGruppeSpracheRepositoryBase provides, through constructors taking a factory, an
 * IDbConnection with a dispose flag, or an IDatabaseConnection.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database;

    /// <summary>
    /// For CRUD operations on <see cref="CYLATRO.Database.Entities.Dbo.KundenGruppeSpracheEntity"/>.
    /// </summary>
    public class KundenGruppeSpracheRepository : KundenGruppeSpracheRepositoryBase
    {
        #region Constructors
        public KundenGruppeSpracheRepository(DbConnectionFactory factory) : base(factory) { }
        public KundenGruppeSpracheRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection) { }
        public KundenGruppeSpracheRepository(IDatabaseConnection connection) : base(connection) { }
        #endregion
    }
}
