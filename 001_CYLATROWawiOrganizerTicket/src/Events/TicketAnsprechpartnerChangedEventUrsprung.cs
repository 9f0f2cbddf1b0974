namespace CYLATRO.Wawi.Organizer.Ticket.Events
{
    /// <summary>
    /// Dient dazu zu ermitteln <param name="TicketAnsprechpartnerChangedEventUrsprung.Kontextmenue"/> oder wo genau im <param name="TicketAnsprechpartnerChangedEventUrsprung.Ticketdetails"/><br/>  
    /// der Ansprechpartnerwechsel durchgeführt wurde.<br/>
    /// Dadurch kann man in entsprechenden Eventhandlern festlegen was für einen Einfluss der Ansprechpartnerwechsel auf das Ticket hat.
    /// </summary>
    internal enum TicketAnsprechpartnerChangedEventUrsprung
    {
        /// <summary>
        /// Handlers use this origin to decide how a contact change affects the ticket.
        /// </summary>
        Kontextmenue,
        Ticketdetails
    }
}
