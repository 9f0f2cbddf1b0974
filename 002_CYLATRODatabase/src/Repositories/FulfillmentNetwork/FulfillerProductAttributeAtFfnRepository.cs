/*
 * Reads FulfillmentNetwork.tFulfillerProductAttributeAtFfn via its generated base: Get fetches one
 * row by kFulfillerProductAttributeAtFfn, and FindByProductRefId deduplicates kProductRef keys,
 * splits them into batches of 300 for separate IN queries and concatenates the results into one
 * list.
 */
using System.Data;

namespace CYLATRO.Database.Repositories.FulfillmentNetwork
{
    /// <summary>
    /// Repository for accessing and updating data for entity FulfillerProductAttributeAtFfn (FulfillmentNetwork.tFulfillerProductAttributeAtFfn).
    /// </summary>
    public class FulfillerProductAttributeAtFfnRepository : FulfillerProductAttributeAtFfnRepositoryBase
    {
        public FulfillerProductAttributeAtFfnRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }
        public FulfillerProductAttributeAtFfnRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }
        public FulfillerProductAttributeAtFfnRepository(IDatabaseConnection connection) 
            : base(connection)
        {
        }
    }
}
