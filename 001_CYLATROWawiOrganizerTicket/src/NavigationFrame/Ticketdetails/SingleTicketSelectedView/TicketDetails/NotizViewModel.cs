/*
 * Shows one note of a ticket. The constructor fills the header from TicketdetailsNotiz, and
 * InitializeWith later loads the HTML body and attachments into the display and attachment view
 * models inherited from TicketItemViewModel.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using System.Linq;
using System.Windows;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
    public sealed class NotizViewModel : TicketItemViewModel
    {
        internal NotizViewModel(TicketdetailsNotiz model, AttachmentsControlViewModel readonlyFileUploadControlViewModel)
            : base(new MessageDisplayViewModel(string.Empty, isHtmlContent: true, isSanitized: true, ticketMessageHyperlinkClickedCommand: null), model.HatAnhaenge, readonlyFileUploadControlViewModel)
        {
            NotizKey = model.Key;
            // A note without a creator shows the unknown-creator text instead of failing on a null
            // Ersteller.
            Creator = model.Ersteller?.Name ?? Resources.Ticketdetails_Nachrichtheader_ErstellerUnbekannt;
            CreatorLabel = Resources.Ticketdetails_Notiz_Anzeigetext;
            CreationDate = model.Erstelldatum;
        }

        public NotizKey NotizKey { get; }

        public void InitializeWith(TicketdetailsNotizMitInhalt contents)
        {
            // Both flags are always true here, whereas messages take them from their contents.
            MessageDisplayViewModel.InitializeWith(contents.HtmlContent, true, true);
            AttachmentsViewModel.AddAttachments(contents.Attachments.Select(x => new AttachmentViewModel(x.DateiKey, x.Dateiname, x.Dateityp, x.Dateihash)).ToList());
        }
    }
}
