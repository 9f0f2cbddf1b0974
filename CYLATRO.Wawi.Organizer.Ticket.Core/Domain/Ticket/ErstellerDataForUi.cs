using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>The user who wrote a message, note or call.</summary>
    public sealed class ErstellerDataForUi
    {
        public ErstellerDataForUi(BenutzerKey key, string name)
        {
            Key = key;
            Name = name;
        }

        public BenutzerKey Key { get; }

        public string Name { get; }
    }
}
