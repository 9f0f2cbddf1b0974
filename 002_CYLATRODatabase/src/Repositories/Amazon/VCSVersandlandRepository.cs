/*
 * Concrete repository that adds nothing of its own; each constructor hands its connection source
 * straight to the base class.
 */
using System.Data;

namespace CYLATRO.Database.Repositories.Amazon
{
    public class VCSVersandlandRepository : VCSVersandlandRepositoryBase
    {
        public VCSVersandlandRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// The flag tells the base whether it should dispose the passed connection.
        /// </summary>
        public VCSVersandlandRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public VCSVersandlandRepository(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
