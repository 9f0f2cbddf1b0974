using CYLATRO.Database.Entities.Amazon;
using System; using System.Linq;
using System.Data.SqlClient;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="LvVcsBuchungsdatenEntity" />.
    /// </summary>
    public class LvVcsBuchungsdatenRepository : LvVcsBuchungsdatenRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsdatenRepository"/> class.
        /// </summary>
        public LvVcsBuchungsdatenRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsdatenRepository"/> class.
        /// </summary>
        public LvVcsBuchungsdatenRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsdatenRepository"/> class.
        /// </summary>
        public LvVcsBuchungsdatenRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        
    }
}
