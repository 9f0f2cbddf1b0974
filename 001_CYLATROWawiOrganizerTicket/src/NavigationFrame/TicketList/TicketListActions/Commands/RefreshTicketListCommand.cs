/*
 * Command that asks for a ticket grid refresh by publishing a message on the injected message hub.
 * The command parameter is ignored.
 */
using Easy.MessageHub;

using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Messages;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListActions.Commands
{
    public class RefreshTicketListCommand : CommandBase
    {
        #region Fields

        private readonly IMessageHub _publisher;

        #endregion

        #region Constructor

        public RefreshTicketListCommand(IMessageHub publisher)
        {
            _publisher = publisher;
        }

        #endregion

        #region Overrides of CommandBase

        public override void Execute(object parameter)
        {
            // Publish only hands the message to the hub. This command neither refreshes anything
            // itself nor checks the result.
            _publisher.Publish(new GridRefreshRequestedMessage(true));
        }

        #endregion
    }
}
