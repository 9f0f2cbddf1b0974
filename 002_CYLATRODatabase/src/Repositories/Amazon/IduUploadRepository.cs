using CYLATRO.Database.Entities.Amazon;
using System; using System.Linq;
using System.Data.SqlClient;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="IduUploadEntity" />.
    /// </summary>
    public class IduUploadRepository : IduUploadRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IduUploadRepository"/> class.
        /// </summary>
        public IduUploadRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IduUploadRepository"/> class.
        /// </summary>
        public IduUploadRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="IduUploadRepository"/> class.
        /// </summary>
        public IduUploadRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        
    }
}
