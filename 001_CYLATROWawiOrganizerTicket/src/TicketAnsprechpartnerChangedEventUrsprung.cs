/*
 * Enumerates two origin values, Kontextmenue and Ticketdetails, numbered 0 and 1 by default. An
 * uninitialized field of this type therefore reads as Kontextmenue, and code that switches on the
 * value sees one of these two origins.
 */
namespace CYLATRO.Wawi.Organizer.Ticket
{
    using System.Reactive.Linq;
    using Easy.MessageHub;
    using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Ticketsystem;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Status;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Events;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Model;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Style;
    using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails;

    internal enum TicketAnsprechpartnerChangedEventUrsprung
    {
        Kontextmenue,
        Ticketdetails,
    }
}
