/*
 * DevExpress AsyncCommand that runs whatever task-returning delegate its creator passes in.
 */
using System;
using System.Threading.Tasks;
using DevExpress.Mvvm;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected;

public class SaveCommand : AsyncCommand
{
    internal SaveCommand(Func<Task> executeMethod) : base(executeMethod)
    {
    }
}
