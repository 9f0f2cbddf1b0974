/*
 * Loads order cancellation reasons from Verkauf.tAuftragStornogrund, matched on nAmazonMapping or
 * cScxMapping. All three queries share one ROW_NUMBER pattern: rows are partitioned by the mapping
 * column, numbered by descending kAuftragStornogrund, and only row 1 is kept, so each mapping
 * value resolves to its highest-keyed reason. The base class adds Get by kAuftragStornogrund.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Database.Entities.Verkauf;
using CYLATRO.Shared.Extensions;
using cylatroTools.Linq;

namespace CYLATRO.Database.Repositories.Verkauf
{
    /// <inheritdoc cref="AuftragStornogrundRepositoryBase"/>
	public class AuftragStornogrundRepository : AuftragStornogrundRepositoryBase
    {
        /// <inheritdoc />
        public AuftragStornogrundRepository(DbConnectionFactory factory) 
            : base(factory)
        {
        }

        /// <inheritdoc />
        public AuftragStornogrundRepository(System.Data.IDbConnection connection, bool disposeConnection) 
            : base(connection, disposeConnection)
        {
        }

        /// <inheritdoc />
        public AuftragStornogrundRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Get a list of AuftragStornogrund, corresponding to the latest entry for each nAmazonMapping.
        /// </summary>
        /// <returns></returns>
        public IList<AuftragStornogrundEntity> FindAllAmazonCancelReasons()
        {
            // Example: rows (k=3, mapping 1), (k=7, mapping 1) and (k=5, mapping 2) give k=7 and
            // k=5. Rows whose nAmazonMapping is NULL form one partition of their own, so one of
            // them is returned too.
            return GetConnection().Query<AuftragStornogrundEntity>(@"SELECT * FROM
(
	SELECT
		tAuftragStornogrund.*,
		ROW_NUMBER() OVER(PARTITION BY nAmazonMapping ORDER BY kAuftragStornogrund DESC) AS rownum
	FROM Verkauf.tAuftragStornogrund
)
AS AuftragStornogrund
WHERE AuftragStornogrund.rownum = 1");
        }

        /// <summary>
        /// Get an AuftragStornogrund by its nAmazonMapping. If multiple ones match, returns the one with the largest kAuftragStornogrund.
        /// </summary>
        /// <param name="nAmazonMapping"></param>
        /// <returns></returns>
        public AuftragStornogrundEntity FindFirstByAmazonCancelReason(int nAmazonMapping)
        {
            // The WHERE is applied before numbering, so only one partition remains and at most one
            // row comes back; FirstOrDefault gives null when no reason has that mapping.
            return GetConnection().Query<AuftragStornogrundEntity>(@"SELECT * FROM
(
	SELECT
		tAuftragStornogrund.*,
		ROW_NUMBER() OVER(PARTITION BY nAmazonMapping ORDER BY kAuftragStornogrund DESC) AS rownum
	FROM Verkauf.tAuftragStornogrund
	WHERE nAmazonMapping = @nAmazonMapping
)
AS AuftragStornogrund
WHERE AuftragStornogrund.rownum = 1", DbValue.Create("nAmazonMapping", nAmazonMapping)).FirstOrDefault();
        }

        /// <summary>
        /// Loads latest AuftragStornogrund for the given SCX cancel reasons.
        /// </summary>
        /// <param name="cancellationReasons"></param>
        /// <returns></returns>
        public IList<AuftragStornogrundEntity> FindAllForScxCancellationReasons(IEnumerable<string> cancellationReasons)
        {
            var result = new List<AuftragStornogrundEntity>();

            // Input is not deduplicated, so a reason repeated across batches returns its row once
            // per batch. Empty input runs no query and returns an empty list.
            foreach (var chunk in cancellationReasons.InSetsOf(300))
            {
                // The index counts within the batch, so names restart at reason_0 for each batch's
                // own query. This sequence is lazy and enumerated twice, by string.Join and by
                // Query, but the index-based names come out the same both times.
                var reasons = chunk.Select((item, index) => DbValue.Create($"reason_{index}", item, System.Data.DbType.String, null, System.Data.ParameterDirection.Input));
                var query = @"SELECT * FROM
(
	SELECT
		tAuftragStornogrund.*,
		ROW_NUMBER() OVER(PARTITION BY cScxMapping ORDER BY kAuftragStornogrund DESC) AS rownum
	FROM Verkauf.tAuftragStornogrund
    WHERE tAuftragStornogrund.cScxMapping IN (" + string.Join(",", reasons.Select(item => item.ParameterName)) + @")
)
AS AuftragStornogrund
WHERE AuftragStornogrund.rownum = 1";

                // A reason without a matching row adds nothing; each matched cScxMapping adds its
                // highest-keyed row.
                var items = GetConnection().Query<AuftragStornogrundEntity>(query, reasons);
                result.AddRange(items);
            }

            return result;
        }
    }
}
