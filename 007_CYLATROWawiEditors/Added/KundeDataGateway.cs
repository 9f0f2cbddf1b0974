/*
 * Builds a customer transfer object that holds the given key. When the stored row names an own
 * company, the object also holds that company's key. A null or new key comes back with only the
 * key set, and no query runs.
 */
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Database;
using CYLATRO.Keys;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.Repository;

namespace CYLATRO.Wawi.Editors.Repositories;

/// <summary>
/// Reads a customer (dbo.tKunde) with the own company it belongs to.
/// </summary>
internal class KundeDataGateway : IKundeDataGateway
{
    public KundeDto GetKunde(KundeKey kundeKey)
    {
        var kunde = new KundeDto { KundeKey = kundeKey };
        if (kundeKey.IsNullOrNew())
        {
            return kunde;
        }

        using var connection = DbConnectionManager.Current.GetDbConnection();
        // With no matching row, row is null, so the lifted comparison below is false and an
        // unknown customer also comes back without a company.
        var row = connection.Query<KundeRow>("SELECT kKunde, kFirma FROM dbo.tKunde WHERE kKunde = @kKunde",
            new { kKunde = kundeKey.kKunde }).FirstOrDefault();

        // No company (NULL or 0) leaves KundeVonFirma null.
        if (row?.kFirma > 0)
        {
            kunde.KundeVonFirma = new FirmaKey(row.kFirma.Value);
        }

        return kunde;
    }

    private sealed class KundeRow
    {
        [Column("kKunde")]
        public int kKunde { get; set; }

        [Column("kFirma")]
        public int? kFirma { get; set; }
    }
}
