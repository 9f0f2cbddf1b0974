using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared
{
    /// <summary>A user of the service desk as tickets name them (creator, assignee).</summary>
    public sealed class User
    {
        public User(BenutzerKey key, string name)
        {
            Key = key;
            Name = name;
        }

        public BenutzerKey Key { get; }

        public string Name { get; }
    }
}
