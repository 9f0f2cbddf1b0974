/*
 * Stores each VAT id check of a customer as a new row and reads back the newest row for a given
 * customer and VAT id. Saving always inserts, so earlier checks stay in the table, and reading
 * sorts by check date descending and takes the first row. The address that was checked is kept in
 * four columns and read back into the same four fields.
 */
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung.VatCheck;
using CYLATRO.Database;
using CYLATRO.Keys;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts;

namespace CYLATRO.Wawi.Editors.Repositories;

/// <summary>
/// The VAT id confirmations stored per customer in dbo.tKundeUstIdPruefung.
/// </summary>
internal class UstIdValidationDataGateway : IUstIdValidationDataGateway
{
    /// <summary>
    /// Returns null without a query for a customer without a stored key or for a blank VAT id. The
    /// id is trimmed before the lookup, so an id with surrounding spaces finds the same rows.
    /// Returns null as well when no check is stored.
    /// </summary>
    public UstIdValidationDto? GetVatValidation(KundeKey kundeKey, string ustId)
    {
        if (kundeKey.IsNullOrNew() || string.IsNullOrWhiteSpace(ustId))
        {
            return null;
        }

        using var connection = DbConnectionManager.Current.GetDbConnection();
        var row = connection.Query<ValidationRow>(
                "SELECT TOP(1) kKunde, cUstId, nGueltig, dPruefung, cFirma, cStrasse, cPLZ, cOrt " +
                "FROM dbo.tKundeUstIdPruefung WHERE kKunde = @kKunde AND cUstId = @cUstId ORDER BY dPruefung DESC",
                new { kKunde = kundeKey.kKunde, cUstId = ustId.Trim() })
            .FirstOrDefault();

        if (row == null)
        {
            return null;
        }

        // The key is rebuilt from the row. The WHERE clause makes it equal to the requested key.
        return new UstIdValidationDto
        {
            KundeKey = new KundeKey(row.kKunde),
            UstId = row.cUstId,
            ValidationSuccess = row.nGueltig,
            ValidationDate = row.dPruefung,
            ValidationData = new UstIdValidationDataDto
            {
                Firma = row.cFirma,
                Strasse = row.cStrasse,
                Plz = row.cPLZ,
                Ort = row.cOrt
            }
        };
    }

    /// <summary>
    /// A missing check date becomes the local time. Missing address data stores NULL in all four
    /// address columns. The VAT id is stored as given, with no trimming here.
    /// </summary>
    public void SaveVatValidation(UstIdValidationDto validation)
    {
        using var connection = DbConnectionManager.Current.GetDbConnection();
        connection.ExecuteNonQuery(
            "INSERT INTO dbo.tKundeUstIdPruefung (kKunde, cUstId, nGueltig, dPruefung, cFirma, cStrasse, cPLZ, cOrt) " +
            "VALUES (@kKunde, @cUstId, @nGueltig, @dPruefung, @cFirma, @cStrasse, @cPLZ, @cOrt)",
            new
            {
                kKunde = validation.KundeKey.kKunde,
                cUstId = validation.UstId,
                nGueltig = validation.ValidationSuccess,
                dPruefung = validation.ValidationDate ?? DateTime.Now,
                cFirma = validation.ValidationData?.Firma,
                cStrasse = validation.ValidationData?.Strasse,
                cPLZ = validation.ValidationData?.Plz,
                cOrt = validation.ValidationData?.Ort
            });
    }

    private sealed class ValidationRow
    {
        [Column("kKunde")]
        public int kKunde { get; set; }

        [Column("cUstId")]
        public string cUstId { get; set; }

        [Column("nGueltig")]
        public bool nGueltig { get; set; }

        [Column("dPruefung")]
        public DateTime dPruefung { get; set; }

        [Column("cFirma")]
        public string cFirma { get; set; }

        [Column("cStrasse")]
        public string cStrasse { get; set; }

        [Column("cPLZ")]
        public string cPLZ { get; set; }

        [Column("cOrt")]
        public string cOrt { get; set; }
    }
}
