/*
 * Handles hyperlink clicks in a DevExpress rich edit control: a click made with Ctrl held goes to
 * the controller's Open and is marked handled, while plain clicks are left to the control.
 */
using DevExpress.XtraRichEdit;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails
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
            if (parameter.Control )
            {
                _canOpenVorgangController.Open(parameter.Hyperlink);
                // Marking the event handled keeps the control from processing the same click
                // itself.
                parameter.Handled = true;
            }
            
        }
    }
}
