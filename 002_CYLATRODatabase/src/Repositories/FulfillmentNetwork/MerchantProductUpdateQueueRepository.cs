/*
 * Accesses FulfillmentNetwork.tMerchantProductUpdateQueue through its generated base, whose Get
 * returns the row with the given kMerchantProductUpdateQueue or the default when none matches; the
 * three constructors here only forward their connection source.
 */
using System.Data;

namespace CYLATRO.Database.Repositories.FulfillmentNetwork
{
    /// <summary>
    /// Repository for accessing and updating data for entity MerchantProductUpdateQueue (FulfillmentNetwork.tMerchantProductUpdateQueue).
    /// </summary>
    public class MerchantProductUpdateQueueRepository : MerchantProductUpdateQueueRepositoryBase
    {
        public MerchantProductUpdateQueueRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }
        public MerchantProductUpdateQueueRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }
        public MerchantProductUpdateQueueRepository(IDatabaseConnection connection) 
            : base(connection)
        {
        }
    }
}
