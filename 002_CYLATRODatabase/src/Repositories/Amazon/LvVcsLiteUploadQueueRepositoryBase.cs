using CYLATRO.Database.Entities.Amazon;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="LvVcsLiteUploadQueueEntity" />.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode()]
    public class LvVcsLiteUploadQueueRepositoryBase : EntityRepository<LvVcsLiteUploadQueueEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteUploadQueueRepositoryBase"/> class.
        /// </summary>
        public LvVcsLiteUploadQueueRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteUploadQueueRepositoryBase"/> class.
        /// </summary>
        public LvVcsLiteUploadQueueRepositoryBase(IDbConnection connection, bool disposeConnection) : 
				base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteUploadQueueRepositoryBase"/> class.
        /// </summary>
        public LvVcsLiteUploadQueueRepositoryBase(IDatabaseConnection connection) : 
				base(connection)
        {
        }
    }

}
