/*
 * Gives GutschriftStornierbarEntity a concrete repository whose base adds only constructors, so
 * every data operation comes from EntityRepository<GutschriftStornierbarEntity>, with no key
 * lookup or FindBy method of its own.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database;

    /// <summary>
    /// For CRUD operations on <see cref="CYLATRO.Database.Entities.Dbo.GutschriftStornierbarEntity"/>.
    /// </summary>
    public class GutschriftStornierbarRepository : GutschriftStornierbarRepositoryBase
    {
        #region Constructors
        public GutschriftStornierbarRepository(DbConnectionFactory factory) : base(factory) { }
        /// <summary>
        /// The connection and the dispose flag are passed on unchanged.
        /// </summary>
        public GutschriftStornierbarRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection) { }
        public GutschriftStornierbarRepository(IDatabaseConnection connection) : base(connection) { }
        #endregion
    }
}
