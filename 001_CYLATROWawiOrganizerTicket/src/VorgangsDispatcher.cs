/*
 * Opens the editor or detail view that matches a VorgangsDefintion. OpenVorgang parses the string
 * Id as an integer and wraps it in the key type for the kind named by Typ. It then passes that key
 * to the one injected dialog service or core connector for that kind. The dispatcher keeps no
 * state beyond the nine services from the constructor, so each call stands alone. An Id that is
 * not an integer makes the call do nothing, while a Typ without a case throws
 * NotSupportedException.
 */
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
using System;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    internal sealed class VorgangsDispatcher : IVorgangsDispatcher
    {
        /// <summary>
        /// Each field is one target of OpenVorgang's switch, and several kinds can share a single
        /// target.
        /// </summary>
        private readonly IKundeBearbeitenDialogService _kundeBearbeitenDialogService;
        private readonly IVersandverwaltungCoreConnector _versandverwaltungCoreConnector;
        private readonly IArtikelDetailsCoreConnector _artikelDetailsCoreConnector;
        private readonly IRechnungskorrekturDialogService _rechnungskorrekturDialogService;
        private readonly IRechnungsdetailsDialogService _rechnungsdetailsDialogService;
        private readonly IRetourenCoreConnector _retourenCoreConnector;
        private readonly IEingangsRechnungCoreConnector _eingangsRechnungCoreConnector;
        private readonly IBeschaffungCoreConnector _beschaffungCoreConnector;
        private readonly IAuftragsdetailsDialogService _auftragDetailsDialogService;

        public VorgangsDispatcher(
            IKundeBearbeitenDialogService kundeBearbeitenDialogService,
            IAuftragsdetailsDialogService auftragDetailsDialogService,
            IVersandverwaltungCoreConnector versandverwaltungCoreConnector,
            IArtikelDetailsCoreConnector artikelDetailsCoreConnector,
            IRechnungskorrekturDialogService rechnungskorrekturDialogService,
            IRechnungsdetailsDialogService rechnungsdetailsDialogService,
            IRetourenCoreConnector retourenCoreConnector,
            IEingangsRechnungCoreConnector eingangsRechnungCoreConnector,
            IBeschaffungCoreConnector beschaffungCoreConnector)
        {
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

        public void OpenVorgang(VorgangsDefintion vorgangsDefintion)
        {
            // An Id that is null, empty, non-numeric or outside the int range makes the call
            // return without opening anything.
            if (!int.TryParse(vorgangsDefintion.Id, out var id))
            {
                return;
            }

            switch (vorgangsDefintion.Typ)
            {
                case VorgangsTyp.Artikel:
                    _artikelDetailsCoreConnector.OpenArtikelDetailsInTabAllgemein(new ArtikelKey(id));
                    break;
                case VorgangsTyp.Auftrag:
                    // The second argument is passed as null, and what null means is left to the
                    // dialog service.
                    _auftragDetailsDialogService.EditModel(new VerkaufAuftragKey(id), null);
                    break;
                // Both order kinds open the same dialog with the same key type, so they behave
                // identically here.
                case VorgangsTyp.AuftragNichtFrei:
                    _auftragDetailsDialogService.EditModel(new VerkaufAuftragKey(id), null);
                    break;
                case VorgangsTyp.Gutschrift:
                    // A Gutschrift opens through the invoice correction dialog with a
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
                    _eingangsRechnungCoreConnector.ShowEingangsRechnung(new EingangsrechnungKey(id));
                    break;
                case VorgangsTyp.LieferantenBestellung:
                    _beschaffungCoreConnector.OpenLieferantenBestellung(new LieferantenBestellungKey(id));
                    break;
                // Only the Id is used, so this kind opens the whole order exactly like
                // LieferantenBestellung.
                case VorgangsTyp.LieferantenBestellungAbPosition:
                    _beschaffungCoreConnector.OpenLieferantenBestellung(new LieferantenBestellungKey(id));
                    break;
                case VorgangsTyp.Kunde:
                    _kundeBearbeitenDialogService.EditKunde(new KundeKey(id));
                    break;
                case VorgangsTyp.Lieferschein:
                    _versandverwaltungCoreConnector.LieferscheinOeffnen(new LieferscheinKey(id));
                    break;
                // A Typ value with no case, including one added to VorgangsTyp later, throws here
                // instead of being silently ignored.
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
