using CYLATRO.Database.Entities.Amazon;
using System; using System.Linq;
using System.Data.SqlClient;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="LvVcsBuchungsPositionenEntity" />.
    /// </summary>
    public class LvVcsBuchungsPositionenRepository : LvVcsBuchungsPositionenRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsPositionenRepository"/> class.
        /// </summary>
        public LvVcsBuchungsPositionenRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsPositionenRepository"/> class.
        /// </summary>
        public LvVcsBuchungsPositionenRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsPositionenRepository"/> class.
        /// </summary>
        public LvVcsBuchungsPositionenRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        
    }
}
