/*
 * Asynchronous save command that only wraps the delegate passed in; the controller supplies its
 * own Save method.
 */
using System;
using System.Threading.Tasks;
using DevExpress.Mvvm;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView
{
    public class SaveCommand : AsyncCommand
    {
        internal SaveCommand(Func<Task> executeMethod)
            : base(executeMethod)
        {
        }
    }
}
