/*
 * Serves tBedarfsgrundlage rows through its base. The base offers only Get, which looks up
 * kBedarfsgrundlage and returns null when no row exists. There is no batched finder.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database.Entities.Dbo;

    public class BedarfsgrundlageRepository : BedarfsgrundlageRepositoryBase
    {
        public BedarfsgrundlageRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// The disposeConnection flag is passed to the base unchanged.
        /// </summary>
        public BedarfsgrundlageRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public BedarfsgrundlageRepository(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
