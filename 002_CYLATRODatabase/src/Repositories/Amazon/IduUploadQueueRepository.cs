using CYLATRO.Database.Entities.Amazon;
using System; using System.Linq;
using System.Data.SqlClient;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="IduUploadQueueEntity" />.
    /// </summary>
    public class IduUploadQueueRepository : IduUploadQueueRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IduUploadQueueRepository"/> class.
        /// </summary>
        public IduUploadQueueRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IduUploadQueueRepository"/> class.
        /// </summary>
        public IduUploadQueueRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="IduUploadQueueRepository"/> class.
        /// </summary>
        public IduUploadQueueRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        
    }
}
