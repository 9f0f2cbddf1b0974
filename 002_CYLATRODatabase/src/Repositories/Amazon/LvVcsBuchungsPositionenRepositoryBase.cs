using CYLATRO.Database.Entities.Amazon;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="LvVcsBuchungsPositionenEntity" />.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode()]
    public class LvVcsBuchungsPositionenRepositoryBase : EntityRepository<LvVcsBuchungsPositionenEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsPositionenRepositoryBase"/> class.
        /// </summary>
        public LvVcsBuchungsPositionenRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsPositionenRepositoryBase"/> class.
        /// </summary>
        public LvVcsBuchungsPositionenRepositoryBase(IDbConnection connection, bool disposeConnection) : 
				base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsBuchungsPositionenRepositoryBase"/> class.
        /// </summary>
        public LvVcsBuchungsPositionenRepositoryBase(IDatabaseConnection connection) : 
				base(connection)
        {
        }
    }

}
