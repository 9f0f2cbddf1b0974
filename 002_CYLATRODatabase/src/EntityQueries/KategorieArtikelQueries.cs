/*
 * Holds one SQL query that looks up a category and its link to one article.
 */
namespace CYLATRO.Database.EntityQueries
{
    public static class KategorieArtikelQueries
    {

        /// <summary>
        /// {0} takes the category key and {1} the article key; the article filter sits in the LEFT
        /// JOIN, so an unlinked category still returns with null article columns.
        /// </summary>
        public const string GetKategorieArtikel =
            @"SELECT tKategorie.kKategorie, 
tkategorieartikel.kArtikel, 
tkategorieartikel.kKategorieArtikel, 
tArtikel.kEigenschaftKombi, 
tArtikel.nIstVater
FROM tKategorie
LEFT JOIN tkategorieartikel ON tkategorie.kKategorie = tkategorieartikel.kKategorie AND tkategorieartikel.kArtikel = {1}
LEFT JOIN dbo.tArtikel ON tkategorieartikel.kArtikel = tArtikel.kArtikel
WHERE tKategorie.kKategorie = {0};";
    }
}
