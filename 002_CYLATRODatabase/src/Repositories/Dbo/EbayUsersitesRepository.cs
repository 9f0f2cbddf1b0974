/*
 * A thin subclass whose three constructors each hand their connection source unchanged to
 * EbayUsersitesRepositoryBase.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database.Entities.Dbo;

    public class EbayUsersitesRepository : EbayUsersitesRepositoryBase
    {
        /// <summary>
        /// Pick the constructor by what the caller holds: a DbConnectionFactory, a raw
        /// IDbConnection with a dispose flag, or an IDatabaseConnection.
        /// </summary>
        public EbayUsersitesRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public EbayUsersitesRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public EbayUsersitesRepository(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
