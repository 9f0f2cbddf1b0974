namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using System.Data.SqlClient;
    using CYLATRO.Database;
    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Database.ResultSetReaders;
    using CYLATRO.Database.Structure;

    /// <summary>
    /// Repository for default categories. It defines no Get by key, unlike its sibling base
    /// classes, so reads go through EntityRepository members only.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
	public class StandardKategorieRepositoryBase : EntityRepository<StandardKategorieEntity>
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="factory">The db connection factory.</param>
        public StandardKategorieRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="disposeConnection">if set to <c>true</c> [dispose connection].</param>
        public StandardKategorieRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public StandardKategorieRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
