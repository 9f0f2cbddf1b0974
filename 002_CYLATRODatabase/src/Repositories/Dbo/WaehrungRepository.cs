namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database;
    using CYLATRO.Database.Entities.Dbo;

    /// <summary>
    /// Hand-written extension point for currencies; only forwards the constructors.
    /// </summary>
    public class WaehrungRepository : WaehrungRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="factory">The db connection factory.</param>
        public WaehrungRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="disposeConnection">if set to <c>true</c> [dispose connection].</param>
        public WaehrungRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public WaehrungRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
