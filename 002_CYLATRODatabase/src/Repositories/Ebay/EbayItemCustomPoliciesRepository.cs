/*
 * Loads the custom policy rows of one eBay item from the view Ebay.vEbayItemCustomPolicies,
 * filtered on its kItem column; the three constructors only pass their connection source through
 * the generated base class, which declares nothing but constructors.
 */
using System.Collections.Generic;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Ebay;
using cylatroTools.Linq;
using log4net;
using System.Data;

namespace CYLATRO.Database.Repositories.Ebay
{
    public class EbayItemCustomPoliciesRepository : EbayItemCustomPoliciesRepositoryBase
    {
        
            public EbayItemCustomPoliciesRepository(DbConnectionFactory factory)
                : base(factory)
            {
            }
            public EbayItemCustomPoliciesRepository(IDbConnection connection, bool disposeConnection)
                : base(connection, disposeConnection)
            {
            }
            public EbayItemCustomPoliciesRepository(IDatabaseConnection connection)
                : base(connection)
            {
            }



        public IEnumerable<EbayItemCustomPoliciesEntity> FindbyItemId(int itemId)
        {
            // The item id is bound as the @ItemId parameter from the anonymous object rather than
            // being pasted into the SQL text.
            return this.GetConnection().Query<EbayItemCustomPoliciesEntity>(@"SELECT * 
FROM Ebay.vEbayItemCustomPolicies
WHERE vEbayItemCustomPolicies.kItem = @ItemId", new { ItemId = itemId }, default(DbQueryParameters), Sql.DefaultTimeout, DbLoggingOptions.Default); 
        }
    }
}
