/*
 * Wraps a ticket phone call for the details list, with header data from the call model at
 * construction. Its HTML content and attachments are added later through InitializeWith.
 */
using System.Linq;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
	public sealed class TelefonatViewModel : TicketItemViewModel
	{
		internal TelefonatViewModel(TicketdetailsTelefonat model, AttachmentsControlViewModel attachmentsViewModel) : base(
			new MessageDisplayViewModel(string.Empty, true, true, null), model.HatAnhaenge, attachmentsViewModel)
		{
			TicketdetailsTelefonat = model;
			TelefonatKey           = model.Key;
			var ersteller = model.Ersteller?.Name ?? Resources.Ticketdetails_Nachrichtheader_ErstellerUnbekannt;
			// With phone number N and creator C, this yields "N (" followed by the created-by
			// text, then "C)". When no creator is set, the unknown-creator text takes the place of
			// C.
			Creator      = model.Telefonnummer + " (" + Resources.Ticketdetails_Anruf_ErstelltVon + ersteller + ")";
			// Incoming calls get the incoming label; every other direction gets the outgoing one.
			CreatorLabel = model.Richtung == MessageDirection.Incoming
				               ? Resources.Ticketdetails_Anruf_Eingehend_Anzeigetext
				               : Resources.Ticketdetails_Anruf_Ausgehend_Anzeigetext;
			CreationDate = model.Erstelldatum;
			MessageDirectionIconVisibility = System.Windows.Visibility.Visible;
			MessageDirection               = model.Richtung;
		}

		internal TicketdetailsTelefonat    TicketdetailsTelefonat    { get; }
		public   System.Windows.Visibility MessageDirectionIconVisibility { get; set; }
		public   MessageDirection          MessageDirection               { get; set; }
		public   TelefonatKey              TelefonatKey                   { get; }

		public void InitializeWith(TicketdetailsTelefonatMitInhalt contents)
		{
			MessageDisplayViewModel.InitializeWith(contents.HtmlContent, true, true);
			AttachmentsViewModel.AddAttachments(contents.Attachments.Select(x => new AttachmentViewModel(x.DateiKey, x.Dateiname, x.Dateityp, x.Dateihash)).ToList());
		}
	}
}
