using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain
{
    /// <summary>One ticket status while the status list is edited.</summary>
    public interface IStatusAggregate
    {
        StatusKey StatusKey { get; }

        string Name { get; set; }

        bool CanRename();

        bool CanDelete();
    }
}
