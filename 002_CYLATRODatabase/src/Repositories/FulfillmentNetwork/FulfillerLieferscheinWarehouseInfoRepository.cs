/*
 * Gives access to FulfillmentNetwork.tFulfillerLieferscheinWarehouseInfo rows; neither this class
 * nor its generated base declares a query, so its only data members are those inherited from
 * EntityRepository.
 */
using System.Data;

namespace CYLATRO.Database.Repositories.FulfillmentNetwork
{
    /// <summary>
    /// Repository for accessing and updating data for entity FulfillerLieferscheinWarehouseInfo (FulfillmentNetwork.tFulfillerLieferscheinWarehouseInfo).
    /// </summary>
    public class FulfillerLieferscheinWarehouseInfoRepository : FulfillerLieferscheinWarehouseInfoRepositoryBase
    {
        /// <summary>
        /// All three constructors hand their connection source to the base unchanged.
        /// </summary>
        public FulfillerLieferscheinWarehouseInfoRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }
        public FulfillerLieferscheinWarehouseInfoRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }
        public FulfillerLieferscheinWarehouseInfoRepository(IDatabaseConnection connection) 
            : base(connection)
        {
        }
    }
}
