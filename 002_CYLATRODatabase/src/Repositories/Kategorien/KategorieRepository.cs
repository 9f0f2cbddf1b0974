/*
 * Extends the generated category repository with one bulk read: GetAll runs a fixed query over
 * dbo.tkategorie and turns every returned row into a KategorieEntity through the base class's
 * connection.
 */
using CYLATRO.Database.Entities.Kategorien;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CYLATRO.Database;

namespace CYLATRO.Database.Repositories.Kategorien
{
    public class KategorieRepository : KategorieRepositoryBase
    {
        public KategorieRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public KategorieRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public KategorieRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        /// <summary>
        /// The query selects six named columns, has no WHERE clause, takes no parameters and has no
        /// ORDER BY, so every category row comes back in whatever order the server returns.
        /// </summary>
        private const string KategorienSql = "SELECT tkategorie.kKategorie,\r\ntkategorie.kOberKategorie,\r\ntkategorie.cInet,\r\ntkategorie.cAktiv,\r\ntkategorie.cDelInet,\r\ntkategorie.nSort\r\nFROM dbo.tkategorie;";

        public List<KategorieEntity> GetAll()
        {
            return this.GetConnection().Query<KategorieEntity>(KategorienSql).ToList();
        }
    }
}
