using CYLATRO.Database.Entities.Amazon;
using System; using System.Linq;
using System.Data.SqlClient;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="LvVcsBuchungsPositionenHistoryEntity" />.
    /// </summary>
    public class LvVcsBuchungsPositionenHistoryRepository : LvVcsBuchungsPositionenHistoryRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsPositionenHistoryRepository"/> class.
        /// </summary>
        public LvVcsBuchungsPositionenHistoryRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsPositionenHistoryRepository"/> class.
        /// </summary>
        public LvVcsBuchungsPositionenHistoryRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsPositionenHistoryRepository"/> class.
        /// </summary>
        public LvVcsBuchungsPositionenHistoryRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        
    }
}
