namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;

    using CYLATRO.Database;

    using CYLATRO.Database.Entities.Dbo;

    /// <summary>
    /// Repository implementation of entity type WartungsDatenEntity.
    /// </summary>
    public class WartungsDatenRepository : WartungsDatenRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="factory">The db connection factory.</param>
        public WartungsDatenRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="disposeConnection">if set to <c>true</c> [dispose connection].</param>
        public WartungsDatenRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public WartungsDatenRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
