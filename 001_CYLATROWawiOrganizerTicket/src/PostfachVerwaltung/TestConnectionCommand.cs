/*
 * DevExpress async command that runs the supplied task-returning method for a
 * TicketPostfachViewModel parameter.
 */
using DevExpress.Mvvm;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung
{
    public class TestConnectionCommand : AsyncCommand<TicketPostfachViewModel>
    {
        internal TestConnectionCommand(System.Func<TicketPostfachViewModel, System.Threading.Tasks.Task> executeMethod)
            : base(executeMethod)
        {
        }
    }
}
