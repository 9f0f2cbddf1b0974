/*
 * Its base declares only constructors, so every query this repository offers comes from
 * EntityRepository<BrokenEntity>.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database.Entities.Dbo;

    public class BrokenRepository : BrokenRepositoryBase
    {
        public BrokenRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// The disposeConnection flag is passed to the base unchanged.
        /// </summary>
        public BrokenRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public BrokenRepository(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
