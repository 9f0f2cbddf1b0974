using CYLATRO.Database.Entities.Amazon;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="LvVcsBuchungsdatenEntity" />.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode()]
    public class LvVcsBuchungsdatenRepositoryBase : EntityRepository<LvVcsBuchungsdatenEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsdatenRepositoryBase"/> class.
        /// </summary>
        public LvVcsBuchungsdatenRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsdatenRepositoryBase"/> class.
        /// </summary>
        public LvVcsBuchungsdatenRepositoryBase(IDbConnection connection, bool disposeConnection) : 
				base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsdatenRepositoryBase"/> class.
        /// </summary>
        public LvVcsBuchungsdatenRepositoryBase(IDatabaseConnection connection) : 
				base(connection)
        {
        }
    }

}
