/*
 * Holds one supplier order line row, mapped to query columns through its Column attributes.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYLATRO.Database.Services.Eingangsrechnung;

internal sealed class Lieferantenbestellungsposition
{
    [Column("kLieferantenBestellungPos")]
    public int LieferantenBestellungPosId { get; set; }

    [Column("kLieferantenbestellung")]
    public int LieferantenBestellungId { get; set; }

    [Column("kArtikel")]
    public int ArtikelId { get; set; }

    [Column("cLieferantenArtNr")]
    public string LieferantenArtikelNr { get; set; } = null!;

    /// <summary>
    /// Caps how much invoice quantity the line can take and divides the weighted price sum, so it
    /// must be non-zero.
    /// </summary>
    [Column("fAnzahlGeliefert")]
    public decimal AnzahlGeliefert { get; set; }

    [Column("fEKNetto")]
    public decimal EkNetto { get; set; }

    [Column("dLieferdatum")]
    public DateTime Lieferdatum { get; set; }
}
