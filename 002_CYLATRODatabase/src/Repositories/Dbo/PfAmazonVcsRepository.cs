/*
 * Wraps pf_amazon_vcs, whose rows are keyed by a long kMessageId. The base sends that key as a
 * BigInt parameter and returns the first match, or null if there is none.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;

    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Shared.Extensions;

    public class PfAmazonVcsRepository : PfAmazonVcsRepositoryBase
    {
        public PfAmazonVcsRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public PfAmazonVcsRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public PfAmazonVcsRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
