/*
 * Wraps a ticket note for the details list. The constructor sets creator, label and date from the
 * note, using the unknown-creator text when no creator is set. InitializeWith later puts the
 * note's HTML and attachments into the display and attachment view models.
 */
using System.Linq;

using CYLATRO.Data.Contracts.Keys.Ticketsystem;

using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
	public sealed class NotizViewModel : TicketItemViewModel
	{
		internal NotizViewModel(TicketdetailsNotiz model, AttachmentsControlViewModel readonlyFileUploadControlViewModel) : base(
			new MessageDisplayViewModel(string.Empty, true, true, null), model.HatAnhaenge, readonlyFileUploadControlViewModel)
		{
			TicketdetailsNotiz = model;
			NotizKey           = model.Key;
			Creator            = model.Ersteller?.Name ?? Resources.Ticketdetails_Nachrichtheader_ErstellerUnbekannt;
			CreatorLabel       = Resources.Ticketdetails_Notiz_Anzeigetext;
			CreationDate       = model.Erstelldatum;
		}

		public TicketdetailsNotiz  TicketdetailsNotiz { get; }
		public NotizKey            NotizKey           { get; }

		public void InitializeWith(TicketdetailsNotizMitInhalt contents)
		{
			// Both flags are passed as true for every note, the same values the constructor gave
			// the empty display model.
			MessageDisplayViewModel.InitializeWith(contents.HtmlContent, true, true);
			AttachmentsViewModel.AddAttachments(contents.Attachments.Select(x => new AttachmentViewModel(x.DateiKey, x.Dateiname, x.Dateityp, x.Dateihash)).ToList());
		}
	}
}
