/*
 * Command attached to the send button of the multi-ticket reply dialog. Its Execute contains no
 * statements and ignores the parameter.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.RespondToMultipleTickets
{
    public class ConfirmRespondToMultipleTicketsCommand : CommandBase
    {
        #region Overrides of ICommand

        public override void Execute(object parameter)
        {
        }

        #endregion
    }
}
