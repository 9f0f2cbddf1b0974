using CYLATRO.Database.Entities.Amazon;
using System; using System.Linq;
using System.Data.SqlClient;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="VcsLiteGutschriftInvoiceByAmazonOffenerBelegEntity" />.
    /// </summary>
    public class VcsLiteGutschriftInvoiceByAmazonOffenerBelegRepository : VcsLiteGutschriftInvoiceByAmazonOffenerBelegRepositoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VcsLiteGutschriftInvoiceByAmazonOffenerBelegRepository"/> class.
        /// </summary>
        public VcsLiteGutschriftInvoiceByAmazonOffenerBelegRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VcsLiteGutschriftInvoiceByAmazonOffenerBelegRepository"/> class.
        /// </summary>
        public VcsLiteGutschriftInvoiceByAmazonOffenerBelegRepository(System.Data.IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="VcsLiteGutschriftInvoiceByAmazonOffenerBelegRepository"/> class.
        /// </summary>
        public VcsLiteGutschriftInvoiceByAmazonOffenerBelegRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        
    }
}
