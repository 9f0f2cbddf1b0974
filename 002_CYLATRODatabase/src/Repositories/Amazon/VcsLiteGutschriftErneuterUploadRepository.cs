using CYLATRO.Database.Entities.Amazon;
using System; using System.Linq;
using System.Data.SqlClient;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="VcsLiteGutschriftErneuterUploadEntity" />.
    /// </summary>
    public class VcsLiteGutschriftErneuterUploadRepository : VcsLiteGutschriftErneuterUploadRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VcsLiteGutschriftErneuterUploadRepository"/> class.
        /// </summary>
        public VcsLiteGutschriftErneuterUploadRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VcsLiteGutschriftErneuterUploadRepository"/> class.
        /// </summary>
        public VcsLiteGutschriftErneuterUploadRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="VcsLiteGutschriftErneuterUploadRepository"/> class.
        /// </summary>
        public VcsLiteGutschriftErneuterUploadRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        
    }
}
