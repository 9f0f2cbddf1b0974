using CYLATRO.Database.Entities.Amazon;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="IduUploadEntity" />.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode()]
    public class IduUploadRepositoryBase : EntityRepository<IduUploadEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IduUploadRepositoryBase"/> class.
        /// </summary>
        public IduUploadRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IduUploadRepositoryBase"/> class.
        /// </summary>
        public IduUploadRepositoryBase(IDbConnection connection, bool disposeConnection) : 
				base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="IduUploadRepositoryBase"/> class.
        /// </summary>
        public IduUploadRepositoryBase(IDatabaseConnection connection) : 
				base(connection)
        {
        }
    }

}
