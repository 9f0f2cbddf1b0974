using CYLATRO.Database.Entities.Amazon;
using System; using System.Linq;
using System.Data.SqlClient;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="LvVcsLiteBuchungsPositionenEntity" />.
    /// </summary>
    public class LvVcsLiteBuchungsPositionenRepository : LvVcsLiteBuchungsPositionenRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsPositionenRepository"/> class.
        /// </summary>
        public LvVcsLiteBuchungsPositionenRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsPositionenRepository"/> class.
        /// </summary>
        public LvVcsLiteBuchungsPositionenRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsPositionenRepository"/> class.
        /// </summary>
        public LvVcsLiteBuchungsPositionenRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        
    }
}
