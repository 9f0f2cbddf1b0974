/*
 * Holds one invoice line row. The Column attributes tie the properties to the query's column
 * names, including the fMenge alias fAnzahl.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace CYLATRO.Database.Services.Eingangsrechnung;

internal sealed class Eingangsrechnungsposition
{
    [Column("kEingangsrechnung")]
    public int EingangsrechnungId { get; set; }

    [Column("kEingangsrechnungPos")]
    public int EingangsrechnungPosId { get; set; }

    [Column("kLieferantenbestellung")]
    public int LieferantenBestellungId { get; set; }

    [Column("kArtikel")]
    public int ArtikelId { get; set; }

    [Column("cLieferantenArtNr")]
    public string LieferantenArtikelNr { get; set; } = null!;

    [Column("fAnzahl")]
    public decimal Anzahl { get; set; }

    [Column("fEKNetto")]
    public decimal EkNetto { get; set; }

    /// <summary>
    /// Has no column, so it starts at 0 and counts only the quantity allocated during one refresh.
    /// </summary>
    public decimal AnzahlVerteilt { get; set; }
}
