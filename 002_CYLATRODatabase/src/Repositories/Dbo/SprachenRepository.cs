using System.Data;

namespace CYLATRO.Database.Repositories.Dbo
{
    /// <summary>
    /// Adds no members. The tSprachen look-ups by key, cISO and cISO2 come from the base class.
    /// </summary>
    public class SprachenRepository : SprachenRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the SprachenRepository class.
        /// </summary>
        public SprachenRepository(DbConnectionFactory factory)
          : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SprachenRepository class.
        /// </summary>
        public SprachenRepository(IDbConnection connection, bool disposeConnection)
          : base(connection, disposeConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SprachenRepository class.
        /// </summary>
        public SprachenRepository(IDatabaseConnection connection)
          : base(connection)
        {
        }
    }
}
