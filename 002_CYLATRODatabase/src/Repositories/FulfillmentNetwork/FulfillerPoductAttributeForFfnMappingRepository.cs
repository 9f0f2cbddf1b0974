/*
 * Repository over FulfillmentNetwork.tFulfillerPoductAttributeForFfnMapping that, like its
 * generated base, declares no query of its own, so callers use only members inherited from
 * EntityRepository.
 */
using System.Data;

namespace CYLATRO.Database.Repositories.FulfillmentNetwork
{
    /// <summary>
    /// Repository for accessing and updating data for entity FulfillerPoductAttributeForFfnMapping (FulfillmentNetwork.tFulfillerPoductAttributeForFfnMapping).
    /// </summary>
    public class FulfillerPoductAttributeForFfnMappingRepository : FulfillerPoductAttributeForFfnMappingRepositoryBase
    {
        /// <summary>
        /// The constructors differ only in how the connection is supplied and forward it to the
        /// base with no extra setup.
        /// </summary>
        public FulfillerPoductAttributeForFfnMappingRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }
        public FulfillerPoductAttributeForFfnMappingRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }
        public FulfillerPoductAttributeForFfnMappingRepository(IDatabaseConnection connection) 
            : base(connection)
        {
        }
    }
}
