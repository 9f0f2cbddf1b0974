namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist
{
    /// <summary>Flags of the service desk stored in the database.</summary>
    public interface ISettingsRepository
    {
        bool IsVorgangserkennungEnabled();

        bool CommunicationChannelPasswordMigrationHasRun();

        void MarkCommunicationChannelPasswordMigrationHasRun();

        Task<TicketGelesenmodus> GetTicketGelesenmodusAsync();
    }
}
