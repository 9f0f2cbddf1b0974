using System.Data;

namespace CYLATRO.Database.Repositories.Dbo
{
    /// <summary>
    /// Adds no members. The tShopSubshop look-ups by key and by shop id come from the base class.
    /// </summary>
    public class ShopSubshopRepository : ShopSubshopRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the ShopSubshopRepository class.
        /// </summary>
        public ShopSubshopRepository(DbConnectionFactory factory)
          : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopSubshopRepository class.
        /// </summary>
        public ShopSubshopRepository(IDbConnection connection, bool disposeConnection)
          : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ShopSubshopRepository class.
        /// </summary>
        public ShopSubshopRepository(IDatabaseConnection connection)
          : base(connection)
        {
        }
    }
}
