using CYLATRO.Database.Entities.Amazon;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="LvVcsLiteBuchungsdatenEntity" />.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode()]
    public class LvVcsLiteBuchungsdatenRepositoryBase : EntityRepository<LvVcsLiteBuchungsdatenEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsdatenRepositoryBase"/> class.
        /// </summary>
        public LvVcsLiteBuchungsdatenRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsdatenRepositoryBase"/> class.
        /// </summary>
        public LvVcsLiteBuchungsdatenRepositoryBase(IDbConnection connection, bool disposeConnection) : 
				base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsdatenRepositoryBase"/> class.
        /// </summary>
        public LvVcsLiteBuchungsdatenRepositoryBase(IDatabaseConnection connection) : 
				base(connection)
        {
        }
    }

}
