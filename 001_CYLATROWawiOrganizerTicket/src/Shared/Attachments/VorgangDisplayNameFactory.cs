/*
 * Builds the localized display text for a Vorgang from its type, its Vorgangsbezeichnung and, for
 * interesting Vorgänge, its creation date. The overload is chosen by Vorgang class: assigned
 * Vorgänge go through GetWithoutDate, and interesting ones go through GetWithDate. Each switch
 * picks a format string from Resources for each VorgangsTyp and fills it under the current
 * culture. Both switches cover the same nine types, and any other type throws
 * NotSupportedException, so a new VorgangsTyp needs a case in each.
 */
using System;
using System.Globalization;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
    /// <summary>
    /// Static with no fields, so the attachment code calls it directly and every result depends
    /// only on the Vorgang passed in.
    /// </summary>
    internal static class VorgangDisplayNameFactory
    {
        /// <summary>
        /// Assigned Vorgänge are labelled by type and Vorgangsbezeichnung alone, without a date.
        /// </summary>
        public static string GetDisplayName(ZugeordneterVorgang vorgang)
        {
            return GetWithoutDate(vorgang);
        }

        /// <summary>
        /// Interesting Vorgänge also carry their creation date in the label.
        /// </summary>
        public static string GetDisplayName(InteressanterVorgang vorgang)
        {
            return GetWithDate(vorgang);
        }

        /// <summary>
        /// Uses the MitDatum resources, one per VorgangsTyp. Each one is filled with two arguments.
        /// </summary>
        private static string GetWithDate(InteressanterVorgang vorgang)
        {
            // The Vorgangsbezeichnung is format argument 0 and the short date is argument 1.
            // ToShortDateString follows the current culture's short date pattern, and
            // string.Format also formats with CurrentCulture. Some types use a resource under
            // another name: Gutschrift uses the Rechnungskorrektur text, Bestellung the
            // Lieferantenbestellung text, Anfragenummer the Preisanfrage text and Artikelnummer
            // the Artikel text. For a Rechnung, for example, the label and the short date go into
            // the Rechnung_MitDatum format.
            var name = vorgang.Typ switch
            {
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Artikelnummer => string.Format(
                    CultureInfo.CurrentCulture,
                    Resources
                        .Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Artikel_MitDatum,
                    vorgang.Vorgangsbezeichnung,
                    vorgang.ErstellDatum.ToShortDateString()),
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Angebot => string.Format(
                    CultureInfo.CurrentCulture,
                    Resources
                        .Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Angebot_MitDatum,
                    vorgang.Vorgangsbezeichnung,
                    vorgang.ErstellDatum.ToShortDateString()),
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Auftrag => string.Format(
                    CultureInfo.CurrentCulture,
                    Resources
                        .Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Auftrag_MitDatum,
                    vorgang.Vorgangsbezeichnung,
                    vorgang.ErstellDatum.ToShortDateString()),
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Gutschrift => string.Format(
                    CultureInfo.CurrentCulture,
                    Resources
                        .Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Rechnungskorrektur_MitDatum,
                    vorgang.Vorgangsbezeichnung,
                    vorgang.ErstellDatum.ToShortDateString()),
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Rechnung => string.Format(
                    CultureInfo.CurrentCulture,
                    Resources
                        .Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Rechnung_MitDatum,
                    vorgang.Vorgangsbezeichnung,
                    vorgang.ErstellDatum.ToShortDateString()),
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Retoure => string.Format(
                    CultureInfo.CurrentCulture,
                    Resources
                        .Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Retoure_MitDatum,
                    vorgang.Vorgangsbezeichnung,
                    vorgang.ErstellDatum.ToShortDateString()),
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Eingangsrechnung => string.Format(
                    CultureInfo.CurrentCulture,
                    Resources
                        .Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Eingangsrechnung_MitDatum,
                    vorgang.Vorgangsbezeichnung,
                    vorgang.ErstellDatum.ToShortDateString()),
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Bestellung => string.Format(
                    CultureInfo.CurrentCulture,
                    Resources
                        .Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Lieferantenbestellung_MitDatum,
                    vorgang.Vorgangsbezeichnung,
                    vorgang.ErstellDatum.ToShortDateString()),
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Anfragenummer => string.Format(
                    CultureInfo.CurrentCulture,
                    Resources
                        .Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Preisanfrage_MitDatum,
                    vorgang.Vorgangsbezeichnung,
                    vorgang.ErstellDatum.ToShortDateString()),
                _ => throw new NotSupportedException()
            };

            // Reached only when a case matched, because the default arm throws before the
            // assignment.
            return name;
        }

        /// <summary>
        /// Uses the resources without the MitDatum suffix, one per VorgangsTyp, with the same
        /// type-to-resource mapping as GetWithDate, including the Rechnungskorrektur,
        /// Lieferantenbestellung, Preisanfrage and Artikel texts.
        /// </summary>
        private static string GetWithoutDate(ZugeordneterVorgang vorgang)
        {
            // Each format receives only the Vorgangsbezeichnung as argument 0. A resource here
            // that referenced argument 1 would make string.Format throw a FormatException.
            var name = vorgang.Typ switch
            {
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Artikelnummer => string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Artikel,
                    vorgang.Vorgangsbezeichnung),
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Angebot => string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Angebot,
                    vorgang.Vorgangsbezeichnung),
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Auftrag => string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Auftrag,
                    vorgang.Vorgangsbezeichnung),
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Gutschrift => string.Format(
                    CultureInfo.CurrentCulture,
                    Resources
                        .Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Rechnungskorrektur,
                    vorgang.Vorgangsbezeichnung),
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Rechnung => string.Format(CultureInfo.CurrentCulture,
                    Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Rechnung,
                    vorgang.Vorgangsbezeichnung),
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Retoure => string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Retoure,
                    vorgang.Vorgangsbezeichnung),
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Eingangsrechnung => string.Format(
                    CultureInfo.CurrentCulture,
                    Resources
                        .Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Eingangsrechnung,
                    vorgang.Vorgangsbezeichnung),
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Bestellung => string.Format(
                    CultureInfo.CurrentCulture,
                    Resources
                        .Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Lieferantenbestellung,
                    vorgang.Vorgangsbezeichnung),
                Core.Contracts.Vorgangserkennung.VorgangsTyp.Anfragenummer => string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_Anzeigename_Preisanfrage,
                    vorgang.Vorgangsbezeichnung),
                _ => throw new NotSupportedException()
            };

            // As in GetWithDate, an unmatched VorgangsTyp has already thrown NotSupportedException
            // before this return.
            return name;
        }
    }
}
