namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database;
    using CYLATRO.Database.Entities.Dbo;

    /// <summary>
    /// Hand-written extension point for vouchers; behaviour comes from the base class.
    /// </summary>
    public class VouchersRepository : VouchersRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="factory">The db connection factory.</param>
        public VouchersRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="disposeConnection">if set to <c>true</c> [dispose connection].</param>
        public VouchersRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public VouchersRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
