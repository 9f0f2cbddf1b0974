namespace CYLATRO.Wawi.Organizer.Ticket.Contracts.Retoure
{
    /// <summary>Opens the service desk's ticket dialog for a return (the returns module calls it).</summary>
    public interface ITicketsystemRetoureService
    {
        void CreateTicketFromRetoure(RetoureTicketData retoureTicketData);
    }
}
