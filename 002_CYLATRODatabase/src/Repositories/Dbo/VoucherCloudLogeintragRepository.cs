namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database;
    using CYLATRO.Database.Entities.Dbo;

    /// <summary>
    /// Hand-written extension point for voucher-cloud log entries; currently only forwards the
    /// constructors.
    /// </summary>
    public class VoucherCloudLogeintragRepository : VoucherCloudLogeintragRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="factory">The db connection factory.</param>
        public VoucherCloudLogeintragRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="disposeConnection">if set to <c>true</c> [dispose connection].</param>
        public VoucherCloudLogeintragRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public VoucherCloudLogeintragRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
