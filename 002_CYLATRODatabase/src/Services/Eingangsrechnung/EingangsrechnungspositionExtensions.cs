using System;
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Database.Services.Eingangsrechnung;

internal static class EingangsrechnungspositionExtensions
{
    /// <summary>
    /// Gibt für die angegebene Eingangsrechnungsposition alle enthaltenen Artikel zurück, für die der Gesamtlagerdurchschnitt 
    /// neu berechnet werden muss.
    /// </summary>
    /// <param name="items">die vorhandenen Eingangsrechnungspositionen</param>
    /// <param name="position">die Eingangsrechnungsposition</param>
    /// <returns>alle vorhandenen Eingangsrechnungspositionen, die zu der gleichen Rechnungsposition gehören.</returns>
    public static IEnumerable<Eingangsrechnungsposition> GetLieferantenbestellungPositionenVon(
        this IEnumerable<Eingangsrechnungsposition> items,
        Eingangsrechnungsposition position
    )
    {
        return items
            .Where(item => item.EingangsrechnungPosId == position.EingangsrechnungPosId);
    }

    /// <summary>
    /// Gibt für die angegebene Eingangsrechnungsposition alle enthaltenen Artikel zurück, für die der Gesamtlagerdurchschnitt 
    /// neu berechnet werden muss.
    /// </summary>
    /// <param name="items">die vorhandenen Eingangsrechnungspositionen</param>
    /// <param name="position">die Eingangsrechnungsposition</param>
    /// <returns>alle vorhandenen Eingangsrechnungspositionen, die zu der gleichen Rechnungsposition, Lieferantenbestellung und demselben Artikel gehören.</returns>
    public static IEnumerable<Eingangsrechnungsposition> GetWarenlagerEingängeVon(
        this IEnumerable<Eingangsrechnungsposition> items,
        Eingangsrechnungsposition position
    )
        =>
        items.Where(
            item =>
                item.EingangsrechnungPosId == position.EingangsrechnungPosId &&
                item.LieferantenBestellungId == position.LieferantenBestellungId &&
                item.ArtikelId == position.ArtikelId &&
                string.Equals(
                    item.LieferantenArtikelNr,
                    position.LieferantenArtikelNr,
                    StringComparison.CurrentCultureIgnoreCase
                )
        );
}
