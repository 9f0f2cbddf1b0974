/*
 * Adds a static lookup of category-article rows by article key that does not use the inherited
 * connection: it opens its own connection from DbConnectionManager.Current and disposes it when
 * done.
 */
using CYLATRO.Database.Entities.Kategorien;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CYLATRO.Database;

namespace CYLATRO.Database.Repositories.Kategorien
{
    public class KategorieartikelRepository : KategorieartikelRepositoryBase
    {
        public KategorieartikelRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public KategorieartikelRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public KategorieartikelRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        private const string KategorieArtikelSql = "SELECT tkategorieartikel.kKategorieArtikel,\r\ntkategorieartikel.kKategorie,\r\ntkategorieartikel.kArtikel\r\nFROM dbo.tkategorieartikel\r\nWHERE tkategorieartikel.kArtikel = @Artikel;";

        /// <summary>
        /// Because this method is static, any connection given to a constructor plays no part here.
        /// The using block disposes the connection even if the query throws, and an article with no
        /// linked categories gives an empty list.
        /// </summary>
        public static List<KategorieartikelEntity> GetByArtikel(int kArtikel)
        {
            using (var conn = CYLATRO.Database.DbConnectionManager.Current.GetDbConnection())
            {
                // The connection is opened explicitly before the query runs.
                conn.Open();
                return conn.Query<KategorieartikelEntity>(KategorieArtikelSql, new System.Data.SqlClient.SqlParameter("@Artikel", kArtikel)).ToList();
            }
        }
    }
}
