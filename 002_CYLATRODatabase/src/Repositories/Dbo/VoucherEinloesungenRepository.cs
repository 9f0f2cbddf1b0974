namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database;
    using CYLATRO.Database.Entities.Dbo;

    /// <summary>
    /// Hand-written extension point for voucher redemptions; all lookups live in the base class.
    /// </summary>
    public class VoucherEinloesungenRepository : VoucherEinloesungenRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="factory">The db connection factory.</param>
        public VoucherEinloesungenRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="disposeConnection">if set to <c>true</c> [dispose connection].</param>
        public VoucherEinloesungenRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public VoucherEinloesungenRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
