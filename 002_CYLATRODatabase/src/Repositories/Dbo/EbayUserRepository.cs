/*
 * Serves ebay_user rows through its base. Get looks up kEbayuser and returns null when nothing
 * matches. FindByFirmaId dedups the company keys and queries them in sets of 300.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database.Entities.Dbo;

    public class EbayUserRepository : EbayUserRepositoryBase
    {
        public EbayUserRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// The disposeConnection flag is passed to the base unchanged.
        /// </summary>
        public EbayUserRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public EbayUserRepository(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
