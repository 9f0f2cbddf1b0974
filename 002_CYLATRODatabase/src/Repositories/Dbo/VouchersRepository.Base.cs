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
    /// Repository for dbo.tVouchers with lookups by id, payment method and voucher article.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
	public class VouchersRepositoryBase : EntityRepository<VouchersEntity>
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="factory">The db connection factory.</param>
        public VouchersRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="disposeConnection">if set to <c>true</c> [dispose connection].</param>
        public VouchersRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public VouchersRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Gets the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The entity.</returns>
        protected virtual T Get<T>(int id)
            where T : VouchersEntity, new()
        {
            // Parameterised read of one voucher by kVouchers; null if absent.
            return this.GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [dbo].[tVouchers] WHERE [kVouchers]=@id",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new IDbDataParameter[]{
                    new SqlParameter("@id", SqlDbType.Int) { Value = id }
                }).FirstOrDefault();
        }


        /// <summary>
        /// Gets the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The entity.</returns>
        public VouchersEntity Get(int id)
        {
            // Non-generic wrapper over the overridable generic Get.
            return this.Get<VouchersEntity>(
                id);
        }

        /// <summary>
        /// Searches by the ZahlungsartId foreign key.
        /// </summary>
        /// <param name="keys">The keys.</param>
        /// <returns>
        /// Returns the matching entities.
        /// </returns>
        /// <remarks>
        /// This will generate a warning in dependence on the value count of the parameter keys. Therefore
        /// the source sequence will be further processed in chunks.
        /// </remarks>
        public IList<VouchersEntity> FindByZahlungsartId(IEnumerable<int> keys)
        {
            // Collects rows from every batch; callers must not rely on input order.
            List<VouchersEntity> result = new List<VouchersEntity>();
            // Keys are deduplicated and split into sets of 300, e.g. 900 keys make three queries.
            // Empty input yields an empty list.
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                // Queries the ambient DbConnectionManager connection rather than the one this
                // instance was built with.
                var list = GetConnection().FindAllWhere<VouchersEntity>(
                    "WHERE tVouchers.kZahlungsart IN (" + string.Join(" ,", chunk) + ")");

                result.AddRange(list);
            }

            return result;
        }

        /// <summary>
        /// Searches by the ArtikelGutscheinId foreign key.
        /// </summary>
        /// <param name="keys">The keys.</param>
        /// <returns>
        /// Returns the matching entities.
        /// </returns>
        /// <remarks>
        /// This will generate a warning in dependence on the value count of the parameter keys. Therefore
        /// the source sequence will be further processed in chunks.
        /// </remarks>
        public IList<VouchersEntity> FindByArtikelGutscheinId(IEnumerable<int> keys)
        {
            // Same batching as FindByZahlungsartId, on kArtikelGutschein.
            List<VouchersEntity> result = new List<VouchersEntity>();
            // Duplicates removed before batching, so no key is queried twice.
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                // Integer keys are concatenated as literals into the IN list.
                var list = GetConnection().FindAllWhere<VouchersEntity>(
                    "WHERE tVouchers.kArtikelGutschein IN (" + string.Join(" ,", chunk) + ")");

                result.AddRange(list);
            }

            return result;
        }
    }
}
