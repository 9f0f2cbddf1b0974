/*
 * Exposes FulfillmentNetwork.tFulfillerAttributeMapping through its generated base: Get reads one
 * row by kFulfillerAttributeMapping, and FindByAttributId drops duplicate kAttribut keys and
 * queries them in IN lists of up to 300, so 650 distinct keys cost three round trips (300, 300,
 * 50).
 */
using System.Data;

namespace CYLATRO.Database.Repositories.FulfillmentNetwork
{
    /// <summary>
    /// Repository for accessing and updating data for entity FulfillerAttributeMapping (FulfillmentNetwork.tFulfillerAttributeMapping).
    /// </summary>
    public class FulfillerAttributeMappingRepository : FulfillerAttributeMappingRepositoryBase
    {
        public FulfillerAttributeMappingRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }
        public FulfillerAttributeMappingRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }
        public FulfillerAttributeMappingRepository(IDatabaseConnection connection) 
            : base(connection)
        {
        }
    }
}
