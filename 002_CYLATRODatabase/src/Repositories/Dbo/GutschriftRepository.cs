/*
 * Exposes the base lookups as a concrete repository: Get by kGutschrift, returning null when no
 * row matches, and FindBy queries on kKunde, kSprache and kBenutzer that run in batches of up to
 * 300 distinct keys.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database;

    /// <summary>
    /// For CRUD operations on <see cref="CYLATRO.Database.Entities.Dbo.GutschriftEntity"/>.
    /// </summary>
    public class GutschriftRepository : GutschriftRepositoryBase
    {
        #region Constructors
        public GutschriftRepository(DbConnectionFactory factory) : base(factory) { }
        /// <summary>
        /// Both arguments reach the base constructor unchanged.
        /// </summary>
        public GutschriftRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection) { }
        public GutschriftRepository(IDatabaseConnection connection) : base(connection) { }
        #endregion
    }
}
