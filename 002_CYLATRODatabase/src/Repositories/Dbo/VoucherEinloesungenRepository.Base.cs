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
    /// Repository for dbo.tVoucherEinloesungen. Foreign-key lookups take a set of keys and query in
    /// batches of 300.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
	public class VoucherEinloesungenRepositoryBase : EntityRepository<VoucherEinloesungenEntity>
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="factory">The db connection factory.</param>
        public VoucherEinloesungenRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="disposeConnection">if set to <c>true</c> [dispose connection].</param>
        public VoucherEinloesungenRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public VoucherEinloesungenRepositoryBase(IDatabaseConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Gets the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The entity.</returns>
        protected virtual T Get<T>(int id)
            where T : VoucherEinloesungenEntity, new()
        {
            // Single row by kVoucherEinloesungen, or null when none exists.
            return this.GetConnection().Query<T>(
                "SELECT TOP(1) * FROM [dbo].[tVoucherEinloesungen] WHERE [kVoucherEinloesungen]=@id",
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
        public VoucherEinloesungenEntity Get(int id)
        {
            // Non-generic wrapper around the overridable generic lookup.
            return this.Get<VoucherEinloesungenEntity>(
                id);
        }

        /// <summary>
        /// Searches by the AuftragId foreign key.
        /// </summary>
        /// <param name="keys">The keys.</param>
        /// <returns>
        /// Returns the matching entities.
        /// </returns>
        /// <remarks>
        /// This will generate a warning in dependence on the value count of the parameter keys. Therefore
        /// the source sequence will be further processed in chunks.
        /// </remarks>
        public IList<VoucherEinloesungenEntity> FindByAuftragId(IEnumerable<int> keys)
        {
            // Results of all chunks are appended here; order follows chunk order, not the input
            // order.
            List<VoucherEinloesungenEntity> result = new List<VoucherEinloesungenEntity>();
            // Distinct drops duplicate keys before batching, so 601 keys with one duplicate run as
            // two queries of 300. An empty sequence runs no query and returns an empty list.
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                // Uses the ambient DbConnectionManager connection, not this repository's
                // GetConnection, so the constructor's connection is not used here. Keys are ints,
                // joined as literals into the IN list.
                var list = GetConnection().FindAllWhere<VoucherEinloesungenEntity>(
                    "WHERE tVoucherEinloesungen.kAuftrag IN (" + string.Join(" ,", chunk) + ")");

                // Each row matches exactly one key, so deduplicated keys give no duplicate rows.
                result.AddRange(list);
            }

            return result;
        }

        /// <summary>
        /// Searches by the AuftragPositionId foreign key.
        /// </summary>
        /// <param name="keys">The keys.</param>
        /// <returns>
        /// Returns the matching entities.
        /// </returns>
        /// <remarks>
        /// This will generate a warning in dependence on the value count of the parameter keys. Therefore
        /// the source sequence will be further processed in chunks.
        /// </remarks>
        public IList<VoucherEinloesungenEntity> FindByAuftragPositionId(IEnumerable<int> keys)
        {
            // Same batching as FindByAuftragId, on kAuftragPosition.
            List<VoucherEinloesungenEntity> result = new List<VoucherEinloesungenEntity>();
            // Duplicates removed first; at most 300 keys per IN list.
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                // Runs on the ambient connection from DbConnectionManager.Current.
                var list = GetConnection().FindAllWhere<VoucherEinloesungenEntity>(
                    "WHERE tVoucherEinloesungen.kAuftragPosition IN (" + string.Join(" ,", chunk) + ")");

                result.AddRange(list);
            }

            return result;
        }

        /// <summary>
        /// Searches by the ZahlungId foreign key.
        /// </summary>
        /// <param name="keys">The keys.</param>
        /// <returns>
        /// Returns the matching entities.
        /// </returns>
        /// <remarks>
        /// This will generate a warning in dependence on the value count of the parameter keys. Therefore
        /// the source sequence will be further processed in chunks.
        /// </remarks>
        public IList<VoucherEinloesungenEntity> FindByZahlungId(IEnumerable<int> keys)
        {
            // Same batching pattern, on kZahlung.
            List<VoucherEinloesungenEntity> result = new List<VoucherEinloesungenEntity>();
            // Empty input returns an empty list without a round trip.
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                var list = GetConnection().FindAllWhere<VoucherEinloesungenEntity>(
                    "WHERE tVoucherEinloesungen.kZahlung IN (" + string.Join(" ,", chunk) + ")");

                result.AddRange(list);
            }

            return result;
        }

        /// <summary>
        /// Searches by the ZahlungGegenbuchungId foreign key.
        /// </summary>
        /// <param name="keys">The keys.</param>
        /// <returns>
        /// Returns the matching entities.
        /// </returns>
        /// <remarks>
        /// This will generate a warning in dependence on the value count of the parameter keys. Therefore
        /// the source sequence will be further processed in chunks.
        /// </remarks>
        public IList<VoucherEinloesungenEntity> FindByZahlungGegenbuchungId(IEnumerable<int> keys)
        {
            // Same batching pattern, on kZahlungGegenbuchung.
            List<VoucherEinloesungenEntity> result = new List<VoucherEinloesungenEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                var list = GetConnection().FindAllWhere<VoucherEinloesungenEntity>(
                    "WHERE tVoucherEinloesungen.kZahlungGegenbuchung IN (" + string.Join(" ,", chunk) + ")");

                result.AddRange(list);
            }

            return result;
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
        public IList<VoucherEinloesungenEntity> FindByZahlungsartId(IEnumerable<int> keys)
        {
            // Same batching pattern, on kZahlungsart.
            List<VoucherEinloesungenEntity> result = new List<VoucherEinloesungenEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                var list = GetConnection().FindAllWhere<VoucherEinloesungenEntity>(
                    "WHERE tVoucherEinloesungen.kZahlungsart IN (" + string.Join(" ,", chunk) + ")");

                result.AddRange(list);
            }

            return result;
        }
    }
}
