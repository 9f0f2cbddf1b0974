/*
 * Shows a summary of a customer's most recent order and lets the user open that order, the
 * customer or its delivery note through the dispatcher. The constructor builds three commands, and
 * each one is enabled only while its key on the view model is non-null. InitializeData copies the
 * numbers, texts and keys from the recent-customer data into the view model. ClearData resets the
 * texts to empty strings and the keys to null, which disables all three commands again. Every open
 * action passes the numeric key to the dispatcher as a string, along with the matching
 * VorgangsTyp.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.RecentMetadata
{
	public class RecentMetadataController : WawiContentControllerBase<RecentMetadataViewModel>
	{
		private readonly IVorgangsDispatcher _dispatcher;

		public RecentMetadataController(IVorgangsDispatcher dispatcher)
		{
			_dispatcher = dispatcher;
			// The enable checks are lambdas that read ViewModel only when they are evaluated, so
			// it is safe to create them before ViewModel is assigned below.
			var openAuftragCommand = new DelegateCommand(OpenAuftrag, () => ViewModel.BestellungKeyLetzterAuftrag != null);
			var openKundeCommand = new DelegateCommand(OpenKunde, () => ViewModel.KundeKeyLetzterAuftrag != null);
			var openLieferscheinCommand = new DelegateCommand(OpenLieferschein, () => ViewModel.LieferscheinKeyLetzterAuftrag != null);
			ViewModel = new RecentMetadataViewModel(openAuftragCommand, openKundeCommand, openLieferscheinCommand);
		}

		/// <summary>
		/// Requires InitializeData to have set the delivery note key, which ClearData sets to null;
		/// its command is disabled until then. The numeric key reaches the dispatcher as text.
		/// </summary>
		private void OpenLieferschein()
		{
			_dispatcher.OpenVorgang(new VorgangsDefintion(VorgangsTyp.Lieferschein, ViewModel.LieferscheinKeyLetzterAuftrag.kLieferschein.ToString()));
		}

		/// <summary>
		/// Requires the customer key set by InitializeData; until then the command's check keeps
		/// this from running.
		/// </summary>
		private void OpenKunde()
		{
			_dispatcher.OpenVorgang(new VorgangsDefintion(VorgangsTyp.Kunde, ViewModel.KundeKeyLetzterAuftrag.kKunde.ToString()));
		}

		/// <summary>
		/// Opens the order as VorgangsTyp.Bestellung using the kAuftrag number of the last order's
		/// key.
		/// </summary>
		private void OpenAuftrag()
		{
			_dispatcher.OpenVorgang(new VorgangsDefintion(VorgangsTyp.Bestellung, ViewModel.BestellungKeyLetzterAuftrag.kAuftrag.ToString()));
		}

		/// <summary>
		/// The customer key is taken from the caller, not from ticketRecentCustomerData, and it
		/// alone drives the customer command.
		/// </summary>
		internal void InitializeData(KundeKey kundeKey,
			TicketdetailsRecentCustomerData ticketRecentCustomerData)
		{
			ViewModel.AuftragsnummerLetzterAuftrag = ticketRecentCustomerData.LetzteAuftragsnummer;
			ViewModel.KundennummerLetzterAuftrag = ticketRecentCustomerData.Kundennummer;
			ViewModel.LieferscheinnummerLetzterAuftrag = ticketRecentCustomerData.LetzteLieferscheinnummer;
			// The delivery status is turned into its string and then looked up as a display name
			// of AuftragLieferStatus, so the stored value must match that enum's member names.
			ViewModel.LieferstatusLetzterAuftrag = ticketRecentCustomerData.LetzterLieferstatus.ToString().GetValueDisplayName<CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung.AuftragLieferStatus>();
			// "F" formats the sum as fixed-point in the current UI culture before the currency is
			// appended; for example, 12.5 under a German UI with currency "EUR" becomes "12,50
			// EUR".
			ViewModel.SummeLetzterAuftrag =
					  ticketRecentCustomerData.LetzteSumme.ToString("F", System.Globalization.CultureInfo.CurrentUICulture) + " "
					  + ticketRecentCustomerData.LetzteSummeWaehrung;
			ViewModel.VersandartLetzterAuftrag = ticketRecentCustomerData.LetzteVersandart;
			ViewModel.ZahlungsartLetzterAuftrag = ticketRecentCustomerData.LetzteZahlungsart;
			ViewModel.BestellungKeyLetzterAuftrag = ticketRecentCustomerData.BestellungKeyLetzterAuftrag;
			ViewModel.LieferscheinKeyLetzterAuftrag = ticketRecentCustomerData.LieferscheinKeyLetzterAuftrag;
			ViewModel.KundeKeyLetzterAuftrag = kundeKey;
		}

		/// <summary>
		/// Text fields become empty strings rather than null, so bindings show blanks. The three
		/// keys become null, which turns off the commands.
		/// </summary>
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
}
