namespace CYLATRO.Database.Repositories.Dbo
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using CYLATRO.Database;
    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Database.ResultSetReaders;
    using CYLATRO.Database.Structure;
    using cylatroTools.Linq;

    /// <summary>
    /// Repository for dbo.tVouchersToken, whose key column kVouchers is shared with tVouchers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
	public class VouchersTokenRepositoryBase : EntityRepository<VouchersTokenEntity>
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="factory">The db connection factory.</param>
        public VouchersTokenRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="disposeConnection">if set to <c>true</c> [dispose connection].</param>
        public VouchersTokenRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public VouchersTokenRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Gets the specified vouchersId.
        /// </summary>
        /// <param name="vouchersId">The vouchersId.</param>
        /// <returns>The entity.</returns>
        protected virtual T Get<T>(int vouchersId)
            where T : VouchersTokenEntity, new()
        {
            // Looks up the token by the voucher id; null when the voucher has no token row.
            return this.GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [dbo].[tVouchersToken] WHERE [kVouchers]=@vouchersId",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new IDbDataParameter[]{
                    new SqlParameter("@vouchersId", SqlDbType.Int) { Value = vouchersId }
                }).FirstOrDefault();
        }


        /// <summary>
        /// Gets the specified vouchersId.
        /// </summary>
        /// <param name="vouchersId">The vouchersId.</param>
        /// <returns>The entity.</returns>
        public VouchersTokenEntity Get(int vouchersId)
        {
            // Non-generic wrapper used by FindByKey in the derived class.
            return this.Get<VouchersTokenEntity>(
                vouchersId);
        }

        /// <summary>
        /// Searches by the VouchersId primary key.
        /// </summary>
        /// <param name="keys">The keys.</param>
        /// <returns>
        /// Returns the matching entities.
        /// </returns>
        /// <remarks>
        /// This will generate a warning in dependence on the value count of the parameter keys. Therefore
        /// the source sequence will be further processed in chunks.
        /// </remarks>
        public IList<VouchersTokenEntity> FindByVouchersId(IEnumerable<int> keys)
        {
            // Bulk form of Get: returns at most one token per distinct voucher id; ids without a
            // token are simply absent from the list.
            List<VouchersTokenEntity> result = new List<VouchersTokenEntity>();
            // Deduplicated keys in batches of 300; 301 keys make two queries.
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                // Runs on the ambient DbConnectionManager connection, not this repository's own.
                var list = GetConnection().FindAllWhere<VouchersTokenEntity>(
                    "WHERE tVouchersToken.kVouchers IN (" + string.Join(" ,", chunk) + ")");

                result.AddRange(list);
            }

            return result;
        }
    }
}
