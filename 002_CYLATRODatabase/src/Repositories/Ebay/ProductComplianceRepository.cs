/*
 * Its base declares only constructors, so all data access comes from
 * EntityRepository<ProductComplianceEntity>.
 */
namespace CYLATRO.Database.Repositories.Ebay
{
    using System.Data;
    using CYLATRO.Database.Entities.Ebay;

    public class ProductComplianceRepository : ProductComplianceRepositoryBase
    {
        public ProductComplianceRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// The disposeConnection flag is passed to the base unchanged, and the base decides what it
        /// does.
        /// </summary>
        public ProductComplianceRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public ProductComplianceRepository(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
