/*
 * Reads FulfillmentNetwork.tMerchantProductAttributeMapping through its generated base, where both
 * Get and FindByAttributId key on kAttribut; Get returns the first matching row or the default
 * when none matches, and FindByAttributId deduplicates its keys before querying them 300 at a
 * time.
 */
using System.Data;

namespace CYLATRO.Database.Repositories.FulfillmentNetwork
{
    /// <summary>
    /// Repository for accessing and updating data for entity MerchantProductAttributeMapping (FulfillmentNetwork.tMerchantProductAttributeMapping).
    /// </summary>
    public class MerchantProductAttributeMappingRepository : MerchantProductAttributeMappingRepositoryBase
    {
        public MerchantProductAttributeMappingRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }
        public MerchantProductAttributeMappingRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }
        public MerchantProductAttributeMappingRepository(IDatabaseConnection connection) 
            : base(connection)
        {
        }
    }
}
