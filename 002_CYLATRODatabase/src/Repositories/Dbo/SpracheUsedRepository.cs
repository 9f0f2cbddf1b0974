using System.Data;

namespace CYLATRO.Database.Repositories.Dbo
{
    /// <summary>
    /// Adds no members. Constructors pass the connection source to the base class with no other
    /// setup.
    /// </summary>
    public class SpracheUsedRepository : SpracheUsedRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the SpracheUsedRepository class.
        /// </summary>
        public SpracheUsedRepository(DbConnectionFactory factory)
          : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpracheUsedRepository class.
        /// </summary>
        public SpracheUsedRepository(IDbConnection connection, bool disposeConnection)
          : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpracheUsedRepository class.
        /// </summary>
        public SpracheUsedRepository(IDatabaseConnection connection)
          : base(connection)
        {
        }
    }
}
