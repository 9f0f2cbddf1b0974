/*
 * Shows one phone call of a ticket. The constructor builds the header from TicketdetailsTelefonat,
 * and InitializeWith later loads the HTML body and attachments into the inherited display and
 * attachment view models.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using System.Linq;
using System.Windows;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
    public sealed class TelefonatViewModel : TicketItemViewModel
    {
        internal TelefonatViewModel(TicketdetailsTelefonat model, AttachmentsControlViewModel attachmentsViewModel)
            : base(new MessageDisplayViewModel(string.Empty, isHtmlContent: true, isSanitized: true, ticketMessageHyperlinkClickedCommand: null), model.HatAnhaenge, attachmentsViewModel)
        {
            TelefonatKey = model.Key;
            var creatorName = model.Ersteller?.Name ?? Resources.Ticketdetails_Nachrichtheader_ErstellerUnbekannt;
            // The result is the number, then a space and an opening parenthesis, the ErstelltVon
            // text, the creator name or the unknown-creator text, and a closing parenthesis. A
            // null number leaves just the parenthesised part with its leading space.
            Creator = model.Telefonnummer + " (" + Resources.Ticketdetails_Anruf_ErstelltVon + creatorName + ")";
            // Only Eingang gets the incoming label; Ausgang and any other direction get the
            // outgoing one.
            CreatorLabel = model.Richtung == MessageDirection.Eingang
                ? Resources.Ticketdetails_Anruf_Eingehend_Anzeigetext
                : Resources.Ticketdetails_Anruf_Ausgehend_Anzeigetext;
            CreationDate = model.Erstelldatum;
            MessageDirectionIconVisibility = Visibility.Visible;
            MessageDirection = model.Richtung;
        }

        public Visibility MessageDirectionIconVisibility { get; set; }

        public MessageDirection MessageDirection { get; set; }

        public TelefonatKey TelefonatKey { get; }

        public void InitializeWith(TicketdetailsTelefonatMitInhalt contents)
        {
            // As with notes, both flags are always passed as true rather than taken from the
            // contents.
            MessageDisplayViewModel.InitializeWith(contents.HtmlContent, true, true);
            AttachmentsViewModel.AddAttachments(contents.Attachments.Select(x => new AttachmentViewModel(x.DateiKey, x.Dateiname, x.Dateityp, x.Dateihash)).ToList());
        }
    }
}
