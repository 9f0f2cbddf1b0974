/*
 * Concrete repository for tGutschriftStornogrund whose base offers only Get by
 * kGutschriftStornogrund, returning null when no row matches, and no FindBy batch queries.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database;

    /// <summary>
    /// For CRUD operations on <see cref="CYLATRO.Database.Entities.Dbo.GutschriftStornogrundEntity"/>.
    /// </summary>
    public class GutschriftStornogrundRepository : GutschriftStornogrundRepositoryBase
    {
        #region Constructors
        public GutschriftStornogrundRepository(DbConnectionFactory factory) : base(factory) { }
        /// <summary>
        /// Both arguments reach the base constructor unchanged, and the class keeps no state of its
        /// own.
        /// </summary>
        public GutschriftStornogrundRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection) { }
        public GutschriftStornogrundRepository(IDatabaseConnection connection) : base(connection) { }
        #endregion
    }
}
