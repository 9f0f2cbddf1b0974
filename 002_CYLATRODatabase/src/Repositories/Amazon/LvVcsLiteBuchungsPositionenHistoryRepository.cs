using CYLATRO.Database.Entities.Amazon;
using System; using System.Linq;
using System.Data.SqlClient;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="LvVcsLiteBuchungsPositionenHistoryEntity" />.
    /// </summary>
    public class LvVcsLiteBuchungsPositionenHistoryRepository : LvVcsLiteBuchungsPositionenHistoryRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsPositionenHistoryRepository"/> class.
        /// </summary>
        public LvVcsLiteBuchungsPositionenHistoryRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsPositionenHistoryRepository"/> class.
        /// </summary>
        public LvVcsLiteBuchungsPositionenHistoryRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsPositionenHistoryRepository"/> class.
        /// </summary>
        public LvVcsLiteBuchungsPositionenHistoryRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        
    }
}
