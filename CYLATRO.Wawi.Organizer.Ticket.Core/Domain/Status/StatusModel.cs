/*
 * Represents a stored ticket status as an IStatusAggregate that can always be renamed and deleted.
 * Equality and hash code depend on Key alone, so two instances with the same key but different
 * names count as equal.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status
{
    /// <summary>A ticket status (Ticketsystem.tStatus).</summary>
    public sealed class StatusModel : IStatusAggregate
    {
        public StatusModel(StatusKey key, string name)
        {
            Key = key;
            Name = name;
        }

        public StatusKey Key { get; }

        public StatusKey StatusKey => Key;

        public string Name { get; set; }

        public bool CanRename() => true;

        public bool CanDelete() => true;

        public override bool Equals(object obj) => obj is StatusModel other && Equals(other.Key, Key);

        public override int GetHashCode() => Key?.GetHashCode() ?? 0;
    }
}
