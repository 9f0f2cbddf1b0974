using CYLATRO.Database.Entities.Amazon;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="LvVcsLiteBuchungsPositionenEntity" />.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode()]
    public class LvVcsLiteBuchungsPositionenRepositoryBase : EntityRepository<LvVcsLiteBuchungsPositionenEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsPositionenRepositoryBase"/> class.
        /// </summary>
        public LvVcsLiteBuchungsPositionenRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsPositionenRepositoryBase"/> class.
        /// </summary>
        public LvVcsLiteBuchungsPositionenRepositoryBase(IDbConnection connection, bool disposeConnection) : 
				base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LvVcsLiteBuchungsPositionenRepositoryBase"/> class.
        /// </summary>
        public LvVcsLiteBuchungsPositionenRepositoryBase(IDatabaseConnection connection) : 
				base(connection)
        {
        }
    }

}
