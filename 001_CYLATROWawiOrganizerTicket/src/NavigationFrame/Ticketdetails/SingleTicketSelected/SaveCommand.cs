/*
 * Wraps an asynchronous save delegate in DevExpress's AsyncCommand; only code in this assembly can
 * construct it.
 */
using System;
using System.Threading.Tasks;
using DevExpress.Mvvm;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected;

public class SaveCommand : AsyncCommand
{
    internal SaveCommand(Func<Task> executeMethod) : base(executeMethod)
    {
    }
}
