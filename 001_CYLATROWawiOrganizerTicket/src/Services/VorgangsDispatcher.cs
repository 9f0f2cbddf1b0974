/*
 * Opens the record that a recognised Vorgang points to. OpenVorgang parses the definition's Id as
 * an integer, wraps it in the key type that matches its Typ, and hands that key to the dialog
 * service or core connector for that kind of record. The constructor only stores these
 * collaborators. Two pairs of types share a target: Auftrag and Bestellnummer both open a sales
 * order, and Anfragenummer and Bestellung both open a supplier order.
 */
using System;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.CoreConnector.Contracts.Artikel;
using CYLATRO.Wawi.CoreConnector.Contracts.Beschaffung;
using CYLATRO.Wawi.CoreConnector.Contracts.Retouren;
using CYLATRO.Wawi.CoreConnector.Contracts.Verkaufsverwaltung;
using CYLATRO.Wawi.CoreConnector.Contracts.Versandverwaltung;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Verkaufsverwaltung.Contracts.Auftragsdetails;
using CYLATRO.Wawi.Verkaufsverwaltung.Contracts.Rechnungsdetails;
using CYLATRO.Wawi.Verkaufsverwaltung.Contracts.Rechnungskorrektur;

namespace CYLATRO.Wawi.Organizer.Ticket.Services {
    internal sealed class VorgangsDispatcher : IVorgangsDispatcher {

        public VorgangsDispatcher(IKundeBearbeitenDialogService kundeBearbeitenDialogService, IAuftragsdetailsDialogService auftragDetailsDialogService,
            IVersandverwaltungCoreConnector versandverwaltungCoreConnector, IArtikelDetailsCoreConnector artikelDetailsCoreConnector,
            IRechnungskorrekturDialogService rechnungskorrekturDialogService, IRechnungsdetailsDialogService rechnungsdetailsDialogService,
            IRetourenCoreConnector retourenCoreConnector, IEingangsRechnungCoreConnector eingangsRechnungCoreConnector,
            IBeschaffungCoreConnector beschaffungCoreConnector) {
            _kundeBearbeitenDialogService = kundeBearbeitenDialogService;
            _versandverwaltungCoreConnector = versandverwaltungCoreConnector;
            _artikelDetailsCoreConnector = artikelDetailsCoreConnector;
            _rechnungskorrekturDialogService = rechnungskorrekturDialogService;
            _rechnungsdetailsDialogService = rechnungsdetailsDialogService;
            _retourenCoreConnector = retourenCoreConnector;
            _eingangsRechnungCoreConnector = eingangsRechnungCoreConnector;
            _beschaffungCoreConnector = beschaffungCoreConnector;
            _auftragDetailsDialogService = auftragDetailsDialogService;
        }

        public void OpenVorgang(VorgangsDefintion vorgangsDefintion) {
            // A non-numeric Id fails TryParse, and the method then returns without opening
            // anything. For example, "4711" becomes 4711, while "AB-4711" does nothing. Because
            // the type switch sits inside this check, an unsupported type with a non-numeric Id
            // does not throw either.
            if (int.TryParse(vorgangsDefintion.Id, out var id)) {
                switch (vorgangsDefintion.Typ) {
                    case VorgangsTyp.Artikelnummer:
                        _artikelDetailsCoreConnector.OpenArtikelDetailsInTabAllgemein(new ArtikelKey(id));
                        break;
                    case VorgangsTyp.Auftrag:
                    case VorgangsTyp.Bestellnummer:
                        // Both types treat the parsed number as a VerkaufAuftragKey. The remaining
                        // three arguments are always null, IntPtr.Zero and false.
                        _auftragDetailsDialogService.EditModel(new VerkaufAuftragKey(id), null, IntPtr.Zero, false);
                        break;
                    case VorgangsTyp.Gutschrift:
                        // A Gutschrift opens in the invoice-correction dialog, keyed by
                        // GutschriftKey.
                        _rechnungskorrekturDialogService.LoadKorrektur(new GutschriftKey(id));
                        break;
                    case VorgangsTyp.Rechnung:
                        _rechnungsdetailsDialogService.EditRechnung(new RechnungKey(id));
                        break;
                    case VorgangsTyp.Retoure:
                        _retourenCoreConnector.EditRetoure(new RetoureKey(id));
                        break;
                    case VorgangsTyp.Eingangsrechnung:
                        // Incoming invoices are shown through the procurement-side connector, not
                        // the sales invoice dialog used for Rechnung.
                        _eingangsRechnungCoreConnector.ShowEingangsRechnung(new EingangsrechnungKey(id));
                        break;
                    case VorgangsTyp.Anfragenummer:
                    case VorgangsTyp.Bestellung:
                        // Both types use the number as a LieferantenBestellungKey.
                        _beschaffungCoreConnector.OpenLieferantenBestellung(new LieferantenBestellungKey(id));
                        break;
                    case VorgangsTyp.Kundennummer:
                        _kundeBearbeitenDialogService.EditKunde(new KundeKey(id));
                        break;
                    case VorgangsTyp.Sendungsnummer:
                        // A Sendungsnummer is used as a LieferscheinKey, so it opens the delivery
                        // note rather than a shipment.
                        _versandverwaltungCoreConnector.LieferscheinOeffnen(new LieferscheinKey(id));
                        break;
                    default:
                        // Any other VorgangsTyp value with a numeric Id ends up here and throws.
                        throw new NotSupportedException();
                }
            }
        }

        private readonly IKundeBearbeitenDialogService _kundeBearbeitenDialogService;
        private readonly IVersandverwaltungCoreConnector _versandverwaltungCoreConnector;
        private readonly IArtikelDetailsCoreConnector _artikelDetailsCoreConnector;
        private readonly IRechnungskorrekturDialogService _rechnungskorrekturDialogService;
        private readonly IRechnungsdetailsDialogService _rechnungsdetailsDialogService;
        private readonly IRetourenCoreConnector _retourenCoreConnector;
        private readonly IEingangsRechnungCoreConnector _eingangsRechnungCoreConnector;
        private readonly IBeschaffungCoreConnector _beschaffungCoreConnector;
        private readonly IAuftragsdetailsDialogService _auftragDetailsDialogService;
    }
}
