/*
 * Serves rows of the tAttribut table and adds nothing to its base. Get looks up a row by kAttribut
 * and returns null when none matches. FindByFeldTypId queries distinct keys 300 at a time.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using CYLATRO.Database.Entities.Dbo;

    public class AttributRepository : AttributRepositoryBase
    {
        public AttributRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// The disposeConnection flag is passed to the base unchanged.
        /// </summary>
        public AttributRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public AttributRepository(IDatabaseConnection connection) : base(connection)
        {
        }
    }
}
