/*
 * Fills the panel showing a customer's most recent order. It lets the user open that order, the
 * customer or the delivery note through a process dispatcher. The constructor builds three
 * commands, each enabled only while its key on the view model is set, and hands them to the view
 * model it creates. InitializeData copies a transfer object into the view model. ClearData resets
 * every text to empty and every key to null, which disables all three commands.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.RecentMetadata;

public sealed class RecentMetadataController : WawiContentControllerBase<RecentMetadataViewModel>
{
    private readonly IVorgangsDispatcher _dispatcher;

    public RecentMetadataController(
        IVorgangsDispatcher dispatcher)
    {
        _dispatcher = dispatcher;
        // The CanExecute lambdas read ViewModel only when they are evaluated, so creating them
        // before ViewModel is assigned below works.
        DelegateCommand openAuftragCommand = new(OpenAuftrag, () => ViewModel.BestellungKeyLetzterAuftrag != null);
        DelegateCommand openKundeCommand = new(OpenKunde, () => ViewModel.KundeKeyLetzterAuftrag != null);
        DelegateCommand openLieferscheinCommand = new(OpenLieferschein, () => ViewModel.LieferscheinKeyLetzterAuftrag != null);
        ViewModel = new RecentMetadataViewModel(openAuftragCommand, openKundeCommand, openLieferscheinCommand);
    }

    /// <summary>
    /// Its command is disabled while no delivery-note key is loaded, for example after ClearData.
    /// </summary>
    private void OpenLieferschein() => _dispatcher.OpenVorgang(new VorgangsDefintion(VorgangsTyp.Sendungsnummer, ViewModel.LieferscheinKeyLetzterAuftrag.kLieferschein.ToString()));

    /// <summary>
    /// Enabled only while KundeKeyLetzterAuftrag is set. The customer number passed on comes from
    /// the key's kKunde, not from the displayed Kundennummer.
    /// </summary>
    private void OpenKunde() => _dispatcher.OpenVorgang(new VorgangsDefintion(VorgangsTyp.Kundennummer, ViewModel.KundeKeyLetzterAuftrag.kKunde.ToString()));

    /// <summary>
    /// Depends on BestellungKeyLetzterAuftrag being set; it is null when the customer has no order,
    /// and the command is disabled then.
    /// </summary>
    private void OpenAuftrag() => _dispatcher.OpenVorgang(new VorgangsDefintion(VorgangsTyp.Auftrag, ViewModel.BestellungKeyLetzterAuftrag.kAuftrag.ToString()));

    internal void InitializeData(
        KundeKey kundeKey,
        TicketdetailsRecentCustomerData ticketRecentCustomerData)
    {
        ViewModel.AuftragsnummerLetzterAuftrag = ticketRecentCustomerData.LetzteAuftragsnummer;
        ViewModel.KundennummerLetzterAuftrag = ticketRecentCustomerData.Kundennummer;
        ViewModel.LieferscheinnummerLetzterAuftrag = ticketRecentCustomerData.LetzteLieferscheinnummer;
        // With no last order, the status stays empty rather than showing a display name for
        // LetzterLieferstatus. Otherwise the enum name is mapped to its display name by
        // GetValueDisplayName.
        ViewModel.LieferstatusLetzterAuftrag = ticketRecentCustomerData.BestellungKeyLetzterAuftrag == null ? string.Empty : ticketRecentCustomerData.LetzterLieferstatus.ToString().GetValueDisplayName<AuftragLieferStatus>();
        // Formatted with "F" in the UI culture, followed by the currency. For example, 12.5 and
        // "EUR" give "12,50 EUR" under a German culture. This is filled even when no order exists.
        ViewModel.SummeLetzterAuftrag = ticketRecentCustomerData.LetzteSumme.ToString("F", System.Globalization.CultureInfo.CurrentUICulture) + " " + ticketRecentCustomerData.LetzteSummeWaehrung;
        ViewModel.VersandartLetzterAuftrag = ticketRecentCustomerData.LetzteVersandart;
        ViewModel.ZahlungsartLetzterAuftrag = ticketRecentCustomerData.LetzteZahlungsart;
        ViewModel.BestellungKeyLetzterAuftrag = ticketRecentCustomerData.BestellungKeyLetzterAuftrag;
        ViewModel.LieferscheinKeyLetzterAuftrag = ticketRecentCustomerData.LieferscheinKeyLetzterAuftrag;
        // The customer key comes from the argument, not from the transfer object, so the customer
        // command is enabled whenever a non-null key is passed in.
        ViewModel.KundeKeyLetzterAuftrag = kundeKey;
    }

    internal void ClearData()
    {
        ViewModel.AuftragsnummerLetzterAuftrag = string.Empty;
        ViewModel.KundennummerLetzterAuftrag = string.Empty;
        ViewModel.LieferscheinnummerLetzterAuftrag = string.Empty;
        ViewModel.LieferstatusLetzterAuftrag = string.Empty;
        ViewModel.SummeLetzterAuftrag = string.Empty;
        ViewModel.VersandartLetzterAuftrag = string.Empty;
        ViewModel.ZahlungsartLetzterAuftrag = string.Empty;
        ViewModel.BestellungKeyLetzterAuftrag = null;
        ViewModel.LieferscheinKeyLetzterAuftrag = null;
        ViewModel.KundeKeyLetzterAuftrag = null;
    }
}
