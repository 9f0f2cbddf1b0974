using CYLATRO.Database.Entities.Amazon;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="LvVcsBuchungsPositionenHistoryEntity" />.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode()]
    public class LvVcsBuchungsPositionenHistoryRepositoryBase : EntityRepository<LvVcsBuchungsPositionenHistoryEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsPositionenHistoryRepositoryBase"/> class.
        /// </summary>
        public LvVcsBuchungsPositionenHistoryRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsPositionenHistoryRepositoryBase"/> class.
        /// </summary>
        public LvVcsBuchungsPositionenHistoryRepositoryBase(IDbConnection connection, bool disposeConnection) : 
				base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsPositionenHistoryRepositoryBase"/> class.
        /// </summary>
        public LvVcsBuchungsPositionenHistoryRepositoryBase(IDatabaseConnection connection) : 
				base(connection)
        {
        }
    }

}
