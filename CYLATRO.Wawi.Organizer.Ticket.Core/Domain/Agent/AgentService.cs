using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Identity.Abstractions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent
{
    /// <summary>A user who can work on tickets.</summary>
    public sealed class AgentModel
    {
        public AgentModel(BenutzerKey key, string name)
        {
            Key = key;
            Name = name;
        }

        public BenutzerKey Key { get; }

        public string Name { get; }

        public override bool Equals(object obj) => obj is AgentModel other && Equals(other.Key, Key);

        /// <summary>An agent is a user of the service desk (assignee, writer).</summary>
        public static implicit operator Contracts.Shared.User(AgentModel agent) => agent is null ? null : new Contracts.Shared.User(agent.Key, agent.Name);

        public override int GetHashCode() => Key?.GetHashCode() ?? 0;
    }

    /// <summary>The active users of a client (dbo.tBenutzer through dbo.tBenutzerFirma) and the assignee of a ticket.</summary>
    public static class AgentService
    {
        internal const string SelectAgents = @"SELECT DISTINCT tBenutzer.kBenutzer, tBenutzer.cName
FROM dbo.tBenutzer
JOIN dbo.tBenutzerFirma ON tBenutzerFirma.kBenutzer = tBenutzer.kBenutzer
WHERE tBenutzerFirma.kMandant = @kMandant AND tBenutzer.nAktiv = 1
ORDER BY tBenutzer.cName";

        public static IList<AgentModel> GetAgents(MandantKey mandant) =>
            TicketsystemDatabase.Query(SelectAgents, ReadAgent, ("@kMandant", mandant?.Identifier ?? 0));

        public static AgentModel GetAgent(BenutzerKey benutzer, MandantKey mandant) =>
            GetAgents(mandant).FirstOrDefault(agent => agent.Key == benutzer);

        /// <summary>The user the ticket is assigned to; null when nobody is.</summary>
        public static AgentModel GetCurrentAgentOfTicket(TicketKey ticketKey) =>
            TicketsystemDatabase.Query(@"SELECT tBenutzer.kBenutzer, tBenutzer.cName FROM Ticketsystem.tTicket t
JOIN dbo.tBenutzer ON tBenutzer.kBenutzer = t.kBearbeiter WHERE t.kTicket = @kTicket", ReadAgent, ("@kTicket", ticketKey.Identifier)).FirstOrDefault();

        private static AgentModel ReadAgent(System.Data.IDataRecord r) => new(new BenutzerKey(r.GetInt("kBenutzer")), r.GetString("cName"));
    }
}
