/*
 * Handles hyperlink clicks in a rich-edit message: only a click with Ctrl held is passed to the
 * controller's Open and marked handled; a plain click is left unhandled.
 */
using DevExpress.XtraRichEdit;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
    public class TicketMessageHyperlinkClickedCommand : CommandBase<HyperlinkClickEventArgs>
    {
        private readonly ICanOpenVorgangController _canOpenVorgangController;

        public TicketMessageHyperlinkClickedCommand(ICanOpenVorgangController canOpenVorgangController)
        {
            _canOpenVorgangController = canOpenVorgangController;
        }

        public override void Execute(HyperlinkClickEventArgs parameter)
        {
            if (parameter.Control)
            {
                _canOpenVorgangController.Open(parameter.Hyperlink);
                parameter.Handled = true;
            }
        }
    }
}
