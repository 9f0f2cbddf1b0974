using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status
{
    /// <summary>A ticket status (Ticketsystem.tStatus).</summary>
    public sealed class StatusModel
    {
        public StatusModel(StatusKey key, string name)
        {
            Key = key;
            Name = name;
        }

        public StatusKey Key { get; }

        public StatusKey StatusKey => Key;

        public string Name { get; }

        public override bool Equals(object obj) => obj is StatusModel other && Equals(other.Key, Key);

        public override int GetHashCode() => Key?.GetHashCode() ?? 0;
    }
}
