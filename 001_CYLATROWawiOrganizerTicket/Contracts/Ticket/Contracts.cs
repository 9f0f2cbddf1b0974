using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Contracts.Licence
{
    /// <summary>Whether the service desk may run (licence check).</summary>
    public interface ITicketsystemRuntimeManager
    {
        bool IsTicketsystemLicensed();
    }
}

namespace CYLATRO.Wawi.Organizer.Ticket.Contracts.Vorgangserkennung
{
    /// <summary>Queues tickets and assigns, in passes, the customer or supplier their mail addresses belong to.</summary>
    public interface IAnsprechpartnererkennungWorker
    {
        void Push(IList<TicketKey> ticketKeys);

        Task ErkenneAnsprechpartnerFromWorkloadAsync();

        Task InitializeAsync();
    }

    public interface IAnsprechpartnererkennungScheduler : IDisposable
    {
        void Start(int period, IAnsprechpartnererkennungWorker ansprechpartnererkennungWorker);
    }
}
