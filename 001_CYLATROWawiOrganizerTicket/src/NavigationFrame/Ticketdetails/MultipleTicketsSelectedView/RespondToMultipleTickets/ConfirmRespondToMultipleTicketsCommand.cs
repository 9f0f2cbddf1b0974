/*
 * Command derived from CommandBase whose Execute override ignores its parameter and performs no
 * work.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView.RespondToMultipleTickets
{
    public class ConfirmRespondToMultipleTicketsCommand: CommandBase
    {
        public override void Execute(object parameter)
        {
        }
    }
}
