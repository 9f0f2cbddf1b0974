/*
 * Serves tAttributSprache rows through its base. Get needs both kAttribut and kSprache.
 * FindByAttributId and FindBySpracheId drop duplicate keys, query them in batches, and join the
 * results into one list.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database.Entities.Dbo;

    public class AttributSpracheRepository : AttributSpracheRepositoryBase
    {
        /// <summary>
        /// For example, 650 distinct keys make three queries of 300, 300 and 50 keys.
        /// </summary>
        public AttributSpracheRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public AttributSpracheRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public AttributSpracheRepository(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
