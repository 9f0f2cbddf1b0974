using CYLATRO.Database.Entities.Amazon;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="AmazonbestellpositionVCSZuordnungEntity" />.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode()]
    public class AmazonbestellpositionVCSZuordnungRepositoryBase : EntityRepository<AmazonbestellpositionVCSZuordnungEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AmazonbestellpositionVCSZuordnungRepositoryBase"/> class.
        /// </summary>
        public AmazonbestellpositionVCSZuordnungRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AmazonbestellpositionVCSZuordnungRepositoryBase"/> class.
        /// </summary>
        public AmazonbestellpositionVCSZuordnungRepositoryBase(IDbConnection connection, bool disposeConnection) : 
				base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="AmazonbestellpositionVCSZuordnungRepositoryBase"/> class.
        /// </summary>
        public AmazonbestellpositionVCSZuordnungRepositoryBase(IDatabaseConnection connection) : 
				base(connection)
        {
        }
    }

}
