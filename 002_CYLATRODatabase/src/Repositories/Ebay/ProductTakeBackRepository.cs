/*
 * Its base declares only constructors, so all data access comes from
 * EntityRepository<ProductTakeBackEntity>.
 */
namespace CYLATRO.Database.Repositories.Ebay
{
    using System.Data;
    using CYLATRO.Database.Entities.Ebay;

    public class ProductTakeBackRepository : ProductTakeBackRepositoryBase
    {
        public ProductTakeBackRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// The disposeConnection flag is passed to the base unchanged, and the base decides what it
        /// does.
        /// </summary>
        public ProductTakeBackRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public ProductTakeBackRepository(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
