using CYLATRO.Database.Entities.Amazon;
using System; using System.Linq;
using System.Data.SqlClient;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="LvVcsLiteUploadQueueEntity" />.
    /// </summary>
    public class LvVcsLiteUploadQueueRepository : LvVcsLiteUploadQueueRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteUploadQueueRepository"/> class.
        /// </summary>
        public LvVcsLiteUploadQueueRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteUploadQueueRepository"/> class.
        /// </summary>
        public LvVcsLiteUploadQueueRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteUploadQueueRepository"/> class.
        /// </summary>
        public LvVcsLiteUploadQueueRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        
    }
}
