using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Database.Entities.Amazon;
using CYLATRO.Keys;
using System; using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="AmazonbestellpositionVCSZuordnungEntity" />.
    /// </summary>
    public class AmazonbestellpositionVCSZuordnungRepository : AmazonbestellpositionVCSZuordnungRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AmazonbestellpositionVCSZuordnungRepository"/> class.
        /// </summary>
        public AmazonbestellpositionVCSZuordnungRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AmazonbestellpositionVCSZuordnungRepository"/> class.
        /// </summary>
        public AmazonbestellpositionVCSZuordnungRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="AmazonbestellpositionVCSZuordnungRepository"/> class.
        /// </summary>
        public AmazonbestellpositionVCSZuordnungRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        /// <summary>
        /// Deletes the VCS link rows for the given invoice items; keys that are null or still new
        /// have no stored row and are skipped.
        /// </summary>
        public void DeleteByRechnungPositionkeys(IList<RechnungPositionKey> rechnungPositionKeys)
        {
            // Each kept key becomes its own int parameter named by its position among the kept
            // keys, so three keys give @r_0, @r_1, @r_2.
            var parameter = rechnungPositionKeys
                .Where(item => !item.IsNullOrNew())
                .Select((pos, index) => new SqlParameter($"@r_{index}", System.Data.SqlDbType.Int) { Value = pos.kRechnungPosition })
                .ToArray();

            // With no kept keys the IN list would be empty and invalid SQL, so no statement is
            // sent at all.
            if (parameter.Any())
                GetConnection().ExecuteNonQuery($@"
DELETE Amazon.tAmazonbestellpositionVCSZuordnung
WHERE kRechnungPosition IN({string.Join(", ", parameter.Select(item => item.ParameterName))})", parameter);
        }
    }
}
