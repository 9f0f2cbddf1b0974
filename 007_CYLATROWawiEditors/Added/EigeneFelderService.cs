/*
 * Loads custom field metadata with one parameterized query, shared by a synchronous and an
 * asynchronous method that differ only in how they run it. Both take a connection from
 * DbConnectionManager.Current and build the list before the connection is disposed. Map turns each
 * row into an EigenesFeldMetadata: the value list " rot; blau;;grün " yields rot, blau and grün,
 * and a null value list yields no choices.
 */
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Attribute;
using CYLATRO.Database;
using CYLATRO.Wawi.Stammdaten.Core.Contracts.EigeneFelder;

namespace CYLATRO.Wawi.Editors.Services;

/// <summary>
/// Reads the custom field definitions: the free fields of dbo.tAttribut for a kind of record, named
/// in the standard language (kSprache 0) of dbo.tAttributSprache, limited to those assigned to the
/// shop in dbo.tAttributShop when a shop is given.
/// </summary>
internal class EigeneFelderService : IEigeneFelderService
{
    private const string Query =
        "SELECT a.kAttribut, s.cName, a.cGruppeName, a.kFeldTyp, s.cWertListe, a.nIstPflichtfeld, a.nSortierung " +
        "FROM dbo.tAttribut a JOIN dbo.tAttributSprache s ON s.kAttribut = a.kAttribut AND s.kSprache = 0 " +
        "WHERE a.nIstFreifeld = 1 AND a.nBezugstyp = @nBezugstyp " +
        "AND (@kShop IS NULL OR EXISTS (SELECT 1 FROM dbo.tAttributShop sh WHERE sh.kAttribut = a.kAttribut AND sh.kShop = @kShop)) " +
        "ORDER BY a.cGruppeName, a.nSortierung";

    public IList<EigenesFeldMetadata> GetEigeneFelder(FeldBezugsTyp bezugsTyp, ShopKey? shopKey = null)
    {
        using var connection = DbConnectionManager.Current.GetDbConnection();
        return connection.Query<FeldRow>(Query, Parameters(bezugsTyp, shopKey)).Select(Map).ToList();
    }

    public async Task<IList<EigenesFeldMetadata>> GetEigeneFelderAsync(FeldBezugsTyp bezugsTyp, ShopKey? shopKey = null)
    {
        using var connection = DbConnectionManager.Current.GetDbConnection();
        // ConfigureAwait(false) continues off the caller's context; the using still disposes the
        // connection after the await completes.
        var rows = await connection.QueryAsync<FeldRow>(Query, Parameters(bezugsTyp, shopKey)).ConfigureAwait(false);
        return rows.Select(Map).ToList();
    }

    private static object Parameters(FeldBezugsTyp bezugsTyp, ShopKey? shopKey) =>
        new { nBezugstyp = (int)bezugsTyp, kShop = shopKey?.kShop };

    /// <summary>
    /// The value list holds the choices separated by semicolons.
    /// </summary>
    private static EigenesFeldMetadata Map(FeldRow row) => new()
    {
        FeldKey = new EigenesFeldKey(row.kAttribut),
        FeldName = row.cName,
        Gruppe = row.cGruppeName,
        FeldTyp = (FeldTyp)row.kFeldTyp,
        AvailableValues = (row.cWertListe ?? string.Empty)
            .Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries),
        IsRequired = row.nIstPflichtfeld ?? false,
        Sortierung = row.nSortierung
    };

    /// <summary>
    /// nIstPflichtfeld is nullable, and Map reads a null as not required. kFeldTyp is cast straight
    /// to FeldTyp, so its stored numbers must match that enum's values.
    /// </summary>
    private sealed class FeldRow
    {
        [Column("kAttribut")]
        public int kAttribut { get; set; }

        [Column("cName")]
        public string cName { get; set; }

        [Column("cGruppeName")]
        public string cGruppeName { get; set; }

        [Column("kFeldTyp")]
        public int kFeldTyp { get; set; }

        [Column("cWertListe")]
        public string cWertListe { get; set; }

        [Column("nIstPflichtfeld")]
        public bool? nIstPflichtfeld { get; set; }

        [Column("nSortierung")]
        public int nSortierung { get; set; }
    }
}
