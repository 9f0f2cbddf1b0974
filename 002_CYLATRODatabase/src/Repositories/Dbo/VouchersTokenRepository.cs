namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Database;
    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Keys;

    /// <summary>
    /// Repository implementation of entity type VouchersTokenEntity.
    /// </summary>
    public class VouchersTokenRepository : VouchersTokenRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="factory">The db connection factory.</param>
        public VouchersTokenRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="disposeConnection">if set to <c>true</c> [dispose connection].</param>
        public VouchersTokenRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public VouchersTokenRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Finds the entity by its primary key.
        /// </summary>
        /// <param name="vouchersKey">The (primary) vouchers key.</param>
        /// <returns>
        /// The entity.
        /// </returns>
        /// <remarks>
        /// Returns <c>null</c> if entity could not be found.
        /// </remarks>
        public VouchersTokenEntity FindByKey(VouchersKey vouchersKey)
        {
            // Keys that are null or not yet persisted cannot match a row, so the query is skipped.
            if (vouchersKey.IsNullOrNew())
            {
                // Callers get null both for such keys and for ids with no row.
                return null;
            }

            // tVouchersToken is keyed by kVouchers, so the voucher key addresses the token row
            // directly.
            return this.Get(vouchersKey.kVouchers);
        }
    }
}
