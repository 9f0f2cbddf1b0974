namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist
{
    /// <summary>The quick filters of the ticket list; several may be active at once.</summary>
    public enum TicketListQuickFilter
    {
        /// <summary>Tickets without an assignee.</summary>
        OhneBearbeiter = 0,

        /// <summary>Tickets with an assignee.</summary>
        MitBearbeiter = 1,

        /// <summary>Tickets whose status is a closed one.</summary>
        GeloesteTickets = 2,

        /// <summary>Tickets whose status is not a closed one.</summary>
        OffeneTickets = 3
    }
}
