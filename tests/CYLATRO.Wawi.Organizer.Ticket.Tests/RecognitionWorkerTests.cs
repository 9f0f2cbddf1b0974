/*
 * Drives the contact and record recognition workers against in-memory services and a MessageHub
 * whose global handler records every published message in order. Work is pushed, and
 * InitializeAsync adds what the services report as pending. Each recognition pass hands the
 * collected keys to the service in one call and publishes the outcome. The first test also checks
 * that the pass is framed by started and ended messages.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Database;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.Services.Vorgangserkennung;
using Easy.MessageHub;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests;

/// <summary>The recognition workers: queued tickets/messages go to the services in passes, results are announced.</summary>
public sealed class RecognitionWorkerTests
{
    /// <summary>
    /// Reports ticket 7 as lacking a contact and recognises only odd ticket identifiers, giving
    /// each a customer key of identifier times ten, so tickets 3 and 7 yield customers 30 and 70.
    /// </summary>
    private sealed class KontaktService : IAnsprechpartnerErkennungService
    {
        public List<List<TicketKey>> Calls { get; } = new();
        public IList<TicketKey> GetTicketsOhneAnsprechpartner() => new List<TicketKey> { new(7) };
        public Task<IReadOnlyCollection<ErkannterKontakt>> ErkenneAnsprechpartnerAsync(IReadOnlyCollection<TicketKey> ticketKeys)
        {
            Calls.Add(ticketKeys.ToList());
            return Task.FromResult<IReadOnlyCollection<ErkannterKontakt>>(ticketKeys.Where(k => k.Identifier % 2 == 1)
                .Select(k => new ErkannterKontakt(k, new KundeKey(k.Identifier * 10))).ToList());
        }
    }

    /// <summary>
    /// Without tickets it reports message 1 as pending. For given tickets it reports one message
    /// per ticket at identifier plus 100, so ticket 5 maps to message 105. Only the pending-message
    /// queries are answered; the content queries throw.
    /// </summary>
    private sealed class Nachrichten : IMessageRepository
    {
        public IEnumerable<TicketItemKey> GetAusstehendeNachrichtenFuerVorgangserkennung() => new[] { new TicketItemKey(1) };
        public IEnumerable<TicketItemKey> GetAusstehendeNachrichtenFuerVorgangserkennung(ISet<TicketKey> ticketKeys) =>
            ticketKeys.Select(k => new TicketItemKey(k.Identifier + 100));
        public Task<IList<NachrichtInhalt>> GetWortNachrichtKundePairsAsync(IReadOnlyCollection<TicketItemKey> messageKeys, IDatabaseConnection connection) => throw new NotSupportedException();
        public Task<IList<NachrichtInhalt>> GetWortNachrichtLieferantPairsAsync(IReadOnlyCollection<TicketItemKey> messageKeys, IDatabaseConnection connection) => throw new NotSupportedException();
    }

    /// <summary>
    /// Records every key it is handed and reports only those above 100 as linked to a record.
    /// </summary>
    private sealed class VorgangService : IVorgangserkennungService
    {
        public List<TicketItemKey> Seen { get; } = new();
        public Task<HashSet<TicketItemKey>> AssociateVorgaengeAsync(IReadOnlyCollection<TicketItemKey> messageKeys)
        {
            Seen.AddRange(messageKeys);
            return Task.FromResult(new HashSet<TicketItemKey>(messageKeys.Where(k => k.Identifier > 100)));
        }
    }

    /// <summary>
    /// Reports record recognition as enabled; the remaining settings members return fixed values.
    /// </summary>
    private sealed class Einstellungen : ISettingsRepository
    {
        public bool IsVorgangserkennungEnabled() => true;
        public bool CommunicationChannelPasswordMigrationHasRun() => true;
        public void MarkCommunicationChannelPasswordMigrationHasRun() { }
        public Task<TicketGelesenmodus> GetTicketGelesenmodusAsync() => Task.FromResult(TicketGelesenmodus.Transparent);
    }

    [Fact]
    public async Task Contact_worker_passes_new_tickets_once_and_announces_the_contacts_found()
    {
        var hub = new MessageHub();
        var published = new List<object>();
        hub.RegisterGlobalHandler((_, message) => published.Add(message));
        var service = new KontaktService();
        var worker = new AnsprechpartnererkennungWorker(hub, service);

        // The duplicate 3 and the parameterless key must not reach the service, and 7 joins from
        // InitializeAsync.
        worker.Push(new List<TicketKey> { new(3), new(4), new(), new(3) });
        await worker.InitializeAsync();
        await worker.ErkenneAnsprechpartnerFromWorkloadAsync();
        // The second pass finds an empty workload, which is why the service must have been called
        // exactly once.
        await worker.ErkenneAnsprechpartnerFromWorkloadAsync();

        Assert.Equal(new[] { 3, 4, 7 }, service.Calls.Single().Select(k => k.Identifier).OrderBy(x => x));
        var erkannt = published.OfType<KontaktErkanntMessage>().Single();
        Assert.Equal(new[] { 30, 70 }, erkannt.TicketsMitKunden.Select(k => k.Kunde.Identifier).OrderBy(x => x));
        Assert.IsType<KundenerkennungStarted>(published.First());
        Assert.IsType<KundenerkennungEnded>(published.Last());
    }

    [Fact]
    public async Task Record_worker_searches_the_pending_messages_of_pushed_tickets_and_announces_the_linked_ones()
    {
        var hub = new MessageHub();
        var published = new List<object>();
        hub.RegisterGlobalHandler((_, message) => published.Add(message));
        var service = new VorgangService();
        var worker = new VorgangserkennungWorker(hub, new Einstellungen(), new Nachrichten(), service);

        // InitializeAsync queues message 1 and the push queues message 105 for ticket 5. One pass
        // then hands both to the service, but only 105 is announced.
        await worker.InitializeAsync();
        worker.Push(new HashSet<TicketKey> { new(5) });
        await worker.ErkenneVorgaengeFromWorkloadAsync();

        Assert.Equal(new[] { 1, 105 }, service.Seen.Select(k => k.Identifier).OrderBy(x => x));
        Assert.Equal(new[] { 105 }, published.OfType<VorgaengeErkanntMessage>().Single().UpdatedMessages.Select(k => k.Identifier));
        Assert.IsType<VorgangserkennungEnded>(published.Last());
    }
}
