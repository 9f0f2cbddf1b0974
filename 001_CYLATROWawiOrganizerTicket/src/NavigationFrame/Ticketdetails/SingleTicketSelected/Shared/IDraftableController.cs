/*
 * Declares a single operation that discards the current draft. ITicketItemDisplayController
 * extends this interface, so every display controller must also be able to drop its draft.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.Shared
{
    using Easy.MessageHub;
    using CYLATRO.Mvvm.ViewModel;
    using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Ticketsystem;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Events;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Tickets;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Style;
    using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails;
    using log4net;

    internal interface IDraftableController
    {
        void DropCurrentDraft();
    }
}
