/*
 * Repository over the view FulfillmentNetwork.vMerchantProductAttributeMapping; the generated base
 * declares only constructors, so every data member is inherited from EntityRepository.
 */
using System.Data;

namespace CYLATRO.Database.Repositories.FulfillmentNetwork
{
    /// <summary>
    /// Repository for accessing and updating data for entity MerchantProductAttributeMappingView (FulfillmentNetwork.vMerchantProductAttributeMapping).
    /// </summary>
    public class MerchantProductAttributeMappingViewRepository : MerchantProductAttributeMappingViewRepositoryBase
    {
        /// <summary>
        /// Each of the three constructors forwards its factory, connection plus dispose flag, or
        /// wrapped connection to the base unchanged.
        /// </summary>
        public MerchantProductAttributeMappingViewRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }
        public MerchantProductAttributeMappingViewRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }
        public MerchantProductAttributeMappingViewRepository(IDatabaseConnection connection) 
            : base(connection)
        {
        }
    }
}
