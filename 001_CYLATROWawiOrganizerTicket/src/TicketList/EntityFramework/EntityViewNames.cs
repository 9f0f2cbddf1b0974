namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.EntityFramework
{
    /// <summary>
    /// Important: Keep this up to date with TicketsystemContext. ToView("ViewName", "ViewNamespace").
    /// </summary>
    internal static class EntityViewNames
    {
        /// <summary>
        /// Schema and view names. They have to match what the context maps, or queries hit a
        /// missing view.
        /// </summary>
        public const string Namespace = "Ticketsystem";
        public const string TicketsystemvTicketliste = "vTicketliste";
        public const string TicketsystemvTicketLabels = "vTicketLabels";
    }
}
