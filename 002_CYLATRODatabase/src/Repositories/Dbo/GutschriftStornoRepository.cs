/*
 * Concrete repository whose base reads tGutschriftStorno: Get is keyed by kGutschrift rather than
 * a separate id column, and FindByStornoGutschriftId queries kStornoGutschrift in batches of up to
 * 300 distinct keys.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database;

    /// <summary>
    /// For CRUD operations on <see cref="CYLATRO.Database.Entities.Dbo.GutschriftStornoEntity"/>.
    /// </summary>
    public class GutschriftStornoRepository : GutschriftStornoRepositoryBase
    {
        #region Constructors
        public GutschriftStornoRepository(DbConnectionFactory factory) : base(factory) { }
        public GutschriftStornoRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection) { }
        public GutschriftStornoRepository(IDatabaseConnection connection) : base(connection) { }
        #endregion
    }
}
