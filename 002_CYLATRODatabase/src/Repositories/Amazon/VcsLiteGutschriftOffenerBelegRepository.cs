using CYLATRO.Database.Entities.Amazon;
using System; using System.Linq;
using System.Data.SqlClient;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="VcsLiteGutschriftOffenerBelegEntity" />.
    /// </summary>
    public class VcsLiteGutschriftOffenerBelegRepository : VcsLiteGutschriftOffenerBelegRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VcsLiteGutschriftOffenerBelegRepository"/> class.
        /// </summary>
        public VcsLiteGutschriftOffenerBelegRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VcsLiteGutschriftOffenerBelegRepository"/> class.
        /// </summary>
        public VcsLiteGutschriftOffenerBelegRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="VcsLiteGutschriftOffenerBelegRepository"/> class.
        /// </summary>
        public VcsLiteGutschriftOffenerBelegRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        
    }
}
