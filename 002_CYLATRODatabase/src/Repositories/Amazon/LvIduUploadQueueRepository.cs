using CYLATRO.Database.Entities.Amazon;
using System; using System.Linq;
using System.Data.SqlClient;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="LvIduUploadQueueEntity" />.
    /// </summary>
    public class LvIduUploadQueueRepository : LvIduUploadQueueRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LvIduUploadQueueRepository"/> class.
        /// </summary>
        public LvIduUploadQueueRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LvIduUploadQueueRepository"/> class.
        /// </summary>
        public LvIduUploadQueueRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LvIduUploadQueueRepository"/> class.
        /// </summary>
        public LvIduUploadQueueRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        
    }
}
