using CYLATRO.Database.Entities.Amazon;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="VcsLiteGutschriftErneuterUploadEntity" />.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode()]
    public class VcsLiteGutschriftErneuterUploadRepositoryBase : EntityRepository<VcsLiteGutschriftErneuterUploadEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VcsLiteGutschriftErneuterUploadRepositoryBase"/> class.
        /// </summary>
        public VcsLiteGutschriftErneuterUploadRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VcsLiteGutschriftErneuterUploadRepositoryBase"/> class.
        /// </summary>
        public VcsLiteGutschriftErneuterUploadRepositoryBase(IDbConnection connection, bool disposeConnection) : 
				base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="VcsLiteGutschriftErneuterUploadRepositoryBase"/> class.
        /// </summary>
        public VcsLiteGutschriftErneuterUploadRepositoryBase(IDatabaseConnection connection) : 
				base(connection)
        {
        }
    }

}
