/*
 * Repository for FulfillmentNetwork.tMerchantProductAttributes rows with no queries of its own or
 * in its generated base; it binds that entity type to EntityRepository and forwards its connection
 * source through three pass-through constructors.
 */
using System.Data;

namespace CYLATRO.Database.Repositories.FulfillmentNetwork
{
    /// <summary>
    /// Repository for accessing and updating data for entity MerchantProductAttributes (FulfillmentNetwork.tMerchantProductAttributes).
    /// </summary>
    public class MerchantProductAttributesRepository : MerchantProductAttributesRepositoryBase
    {
        public MerchantProductAttributesRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }
        public MerchantProductAttributesRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }
        public MerchantProductAttributesRepository(IDatabaseConnection connection) 
            : base(connection)
        {
        }
    }
}
