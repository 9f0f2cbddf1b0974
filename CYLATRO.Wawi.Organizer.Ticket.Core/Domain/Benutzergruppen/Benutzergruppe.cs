using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Benutzergruppen
{
    /// <summary>A user group of the program, as the group visibilities name it.</summary>
    public sealed record Benutzergruppe(BenutzergruppeKey Key, string Name);
}
