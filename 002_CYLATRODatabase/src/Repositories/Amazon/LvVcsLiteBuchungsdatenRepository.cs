using CYLATRO.Database.Entities.Amazon;
using System; using System.Linq;
using System.Data.SqlClient;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="LvVcsLiteBuchungsdatenEntity" />.
    /// </summary>
    public class LvVcsLiteBuchungsdatenRepository : LvVcsLiteBuchungsdatenRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsdatenRepository"/> class.
        /// </summary>
        public LvVcsLiteBuchungsdatenRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsdatenRepository"/> class.
        /// </summary>
        public LvVcsLiteBuchungsdatenRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsdatenRepository"/> class.
        /// </summary>
        public LvVcsLiteBuchungsdatenRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        
    }
}
