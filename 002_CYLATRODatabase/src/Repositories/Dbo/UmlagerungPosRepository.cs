/*
 * Reads, upserts and deletes rows of dbo.tUmlagerungPos through the connection from GetConnection.
 * Reads select positions via their parent tUmlagerung row, upserts match rows on a two-column key,
 * and deletes run in parameterised batches keyed by kAuftragPosition.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using CYLATRO.Database;
    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Database.ResultSetReaders;
    using CYLATRO.Database.Structure;
    using CYLATRO.Shared.Extensions;
    using cylatroTools.Linq;

    public class UmlagerungPosRepository : UmlagerungPosRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="factory">The db connection factory.</param>
        public UmlagerungPosRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="disposeConnection">if set to <c>true</c> [dispose connection].</param>
        public UmlagerungPosRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public UmlagerungPosRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Returns the positions whose parent tUmlagerung has kBestellung equal to auftragId; no
        /// other column filters the rows.
        /// </summary>
        public IList<UmlagerungPosEntity> FindByAuftragAndUser(int auftragId)
        {
            #region Query

            // SELECT * over the join returns the columns of both tables, and Query maps them onto
            // UmlagerungPosEntity.
            string query =
                    @"SELECT * FROM dbo.tUmlagerungPos
JOIN dbo.tUmlagerung ON tUmlagerung.kUmlagerung = tUmlagerungPos.kUmlagerung
WHERE tUmlagerung.kBestellung = @AuftragId";

            #endregion

            #region Parameters

            // The property name AuftragId must match the @AuftragId placeholder in the query.
            var parameters = new
            {
                AuftragId = auftragId
            };

            #endregion

            return this
                .GetConnection()
                .Query<UmlagerungPosEntity>(
                    query,
                    parameters,
                    loggingOptions: DbLoggingOptions.Default);
        }

        public void CreateOrUpdate(IEnumerable<UmlagerungPosEntity> umlagerungPositionen)
        {
            // Rows are identified by the pair kUmlagerung and kAuftragPosition, so two entities
            // with the same pair target the same row.
            var primaryKeyConstraint = new PrimaryKeyConstraint(
                "PK_tUmlagerungPos",
                new List<string>
                {
                    "kUmlagerung",
                    "kAuftragPosition"
                });

            this.GetConnection()
                .CreateOrUpdate(
                    umlagerungPositionen,
                    primaryKeyConstraint
                );
        }

        public void Delete(IEnumerable<int> auftragPositionIds)
        {
            // Splits the ids into lists of at most 300, so each statement carries a bounded number
            // of parameters; for example, 650 ids give batches of 300, 300 and 50.
            IEnumerable<List<int>> chunks = auftragPositionIds.InSetsOf(300);

            foreach (List<int> chunk in chunks)
            {
                // Names are id_0, id_1 and so on, restarting at 0 in every batch, which is fine
                // because each batch is its own command.
                List<IDbValue> preparedParameters = chunk.Select((item, index) => DbValue.Create("id_" + index, item, DbType.Int32)).ToList();
                // The IN list is built from the parameter names rather than the values, so the ids
                // only reach SQL as typed Int32 parameters.
                string query =
                    @"DELETE FROM dbo.tUmlagerungPos
WHERE tUmlagerungPos.kAuftragPosition IN (" + string.Join(",", preparedParameters.Select(item => item.ParameterName)) + ")";

                this.GetConnection()
                    .ExecuteNonQuery(
                        query,
                        preparedParameters);
            }
        }
    }
}
