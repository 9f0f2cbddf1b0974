using CYLATRO.Database.Entities.Amazon;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="LvVcsLiteBuchungsPositionenHistoryEntity" />.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode()]
    public class LvVcsLiteBuchungsPositionenHistoryRepositoryBase : EntityRepository<LvVcsLiteBuchungsPositionenHistoryEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsPositionenHistoryRepositoryBase"/> class.
        /// </summary>
        public LvVcsLiteBuchungsPositionenHistoryRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsPositionenHistoryRepositoryBase"/> class.
        /// </summary>
        public LvVcsLiteBuchungsPositionenHistoryRepositoryBase(IDbConnection connection, bool disposeConnection) : 
				base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsPositionenHistoryRepositoryBase"/> class.
        /// </summary>
        public LvVcsLiteBuchungsPositionenHistoryRepositoryBase(IDatabaseConnection connection) : 
				base(connection)
        {
        }
    }

}
