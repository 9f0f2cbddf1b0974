using CYLATRO.Database.Entities.Amazon;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="LvIduUploadQueueEntity" />.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode()]
    public class LvIduUploadQueueRepositoryBase : EntityRepository<LvIduUploadQueueEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LvIduUploadQueueRepositoryBase"/> class.
        /// </summary>
        public LvIduUploadQueueRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LvIduUploadQueueRepositoryBase"/> class.
        /// </summary>
        public LvIduUploadQueueRepositoryBase(IDbConnection connection, bool disposeConnection) : 
				base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LvIduUploadQueueRepositoryBase"/> class.
        /// </summary>
        public LvIduUploadQueueRepositoryBase(IDatabaseConnection connection) : 
				base(connection)
        {
        }
    }

}
