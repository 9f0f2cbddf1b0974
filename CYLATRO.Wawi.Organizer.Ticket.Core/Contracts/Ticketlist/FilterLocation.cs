namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist
{
    /// <summary>How far the list's group selection reaches.</summary>
    public enum FilterLocation
    {
        /// <summary>Only the selected groups.</summary>
        Gruppe = 0,

        /// <summary>The selected groups and their child groups.</summary>
        GruppeMitUnterebenen = 1,

        /// <summary>All groups.</summary>
        Gruppenbaum = 2
    }
}
