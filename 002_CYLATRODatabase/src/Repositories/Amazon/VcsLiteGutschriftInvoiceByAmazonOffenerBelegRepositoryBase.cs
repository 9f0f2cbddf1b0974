using CYLATRO.Database.Entities.Amazon;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="VcsLiteGutschriftInvoiceByAmazonOffenerBelegEntity" />.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode()]
    public class VcsLiteGutschriftInvoiceByAmazonOffenerBelegRepositoryBase : EntityRepository<VcsLiteGutschriftInvoiceByAmazonOffenerBelegEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VcsLiteGutschriftInvoiceByAmazonOffenerBelegRepositoryBase"/> class.
        /// </summary>
        public VcsLiteGutschriftInvoiceByAmazonOffenerBelegRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VcsLiteGutschriftInvoiceByAmazonOffenerBelegRepositoryBase"/> class.
        /// </summary>
        public VcsLiteGutschriftInvoiceByAmazonOffenerBelegRepositoryBase(IDbConnection connection, bool disposeConnection) : 
				base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="VcsLiteGutschriftInvoiceByAmazonOffenerBelegRepositoryBase"/> class.
        /// </summary>
        public VcsLiteGutschriftInvoiceByAmazonOffenerBelegRepositoryBase(IDatabaseConnection connection) : 
				base(connection)
        {
        }
    }

}
