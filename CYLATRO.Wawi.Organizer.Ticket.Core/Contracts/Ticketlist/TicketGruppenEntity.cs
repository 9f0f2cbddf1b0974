namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist
{
    /// <summary>One group (label) of one ticket, a row of the view Ticketsystem.vTicketLabels.</summary>
    public class TicketGruppenEntity
    {
        public int TicketLabelKey { get; set; }

        public int TicketKey { get; set; }

        public int LabelKey { get; set; }

        public string Displayname { get; set; }

        public string ColorCode { get; set; }

        public TicketlisteEntity Ticket { get; set; }
    }
}
