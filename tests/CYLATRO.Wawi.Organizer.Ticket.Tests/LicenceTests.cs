/*
 * Two tests of licence and right gating. LicenceTests swaps the static mailbox store and
 * connection factory for in-memory ones and seeds one mail on the test IMAP server. It then forces
 * a sync through an InputChannelController whose TicketsystemRuntimeManager uses
 * LicenseServiceStandIn, and checks that nothing is fetched or announced. UsagePermissionTests
 * checks that the application service refuses either way and shows one message, chosen by whether
 * the user holds the right. Dispose restores both statics.
 */
using System.Data;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mailing;
using CYLATRO.Wawi.License.Core.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Services;
using CYLATRO.Wawi.Organizer.Ticket.Services.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Tests.Dialogs;
using Easy.MessageHub;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests;

/// <summary>The licence stand-in refuses, so no mail is fetched even when a fetch is forced.</summary>
[Collection("mail")]
public sealed class LicenceTests : IDisposable
{
    private readonly InMemoryMailboxStore _store = new();
    /// <summary>
    /// Kept so Dispose can restore the static store that other tests rely on.
    /// </summary>
    private readonly IExternalCommunicationService _previousStore = ExternalCommunicationService.Store;
    private readonly Func<IDbConnection> _previousConnection = TicketsystemDatabase.ConnectionFactory;

    public LicenceTests()
    {
        ExternalCommunicationService.Store = _store;
        // Every new connection answers every command with null.
        TicketsystemDatabase.ConnectionFactory = () => new FakeConnection((_, _) => null);
    }

    public void Dispose()
    {
        ExternalCommunicationService.Store = _previousStore;
        TicketsystemDatabase.ConnectionFactory = _previousConnection;
    }

    /// <summary>
    /// A recognition worker that does nothing, so only the licence decides the outcome.
    /// </summary>
    private sealed class NoRecognition : IAnsprechpartnererkennungWorker
    {
        public void Push(IList<TicketKey> ticketKeys) { }
        public Task ErkenneAnsprechpartnerFromWorkloadAsync() => Task.CompletedTask;
        public Task InitializeAsync() => Task.CompletedTask;
    }

    [Fact]
    public async Task Forced_mail_fetch_stays_closed_without_licence()
    {
        // One mail is seeded so that any fetch would show up in creation.Received.
        TestMailServer.Seed("imaptest", ("Ohne Lizenz", "kunde@example.org"));
        _store.Eingangskanaele.Add(MailFetchTests.Mailbox(Protocol.Imap, "imaptest", TestMailServer.Imap, LoeschModus.EndgueltigLoeschen));
        var hub = new MessageHub();
        var published = new List<object>();
        hub.RegisterGlobalHandler((_, message) => published.Add(message));
        var creation = new RecordingTicketCreation(_store);
        var ticketService = new InMemoryTicketService(_store);
        var runtimeManager = new TicketsystemRuntimeManager(new LicenseServiceStandIn());
        using var controller = new InputChannelController(runtimeManager, new NoRecognition(), hub, new TestUserAccountService(), ticketService, null);
        var channels = new InputChannelList(creation, ticketService);
        controller.SetInputChannels(channels);
        // The list reads its channels from the store, which holds exactly one, as Assert.Single
        // confirms.
        channels.Initialize();

        await controller.ForceInputChannelSyncAsync(new User(null, "Test"));

        Assert.False(runtimeManager.IsTicketsystemLicensed());
        Assert.Single(channels);
        Assert.Empty(creation.Received);
        // No collecting-started message was published, which shows the fetch never began.
        Assert.DoesNotContain(published, m => m is InputChannelCollectingStarted);
        Assert.Equal((1, 0), TestMailServer.Count("imaptest"));
    }
}

/// <summary>The main screen and tickets from returns ask the application service, which refuses without licence.</summary>
public sealed class UsagePermissionTests
{
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Service_desk_stays_closed_and_says_why(bool hasRight)
    {
        var messages = new FakeMessageWindowService();
        var service = new TicketsystemApplicationService(new TestUserAccountService { HasRight = hasRight },
            new TicketsystemRuntimeManager(new LicenseServiceStandIn()), messages);

        var permissions = service.EvaluateUsagePermissions();

        Assert.False(permissions.CanUseTicketsystem);
        Assert.False(service.ShowLicenseAndAuthorizationError(permissions));
        // With the right, the licence message is shown. Without it, the authorization message is
        // shown. Either way exactly one message appears.
        Assert.Equal(hasRight ? CYLATRO.Wawi.Organizer.Ticket.Properties.Resources.KeineTicketsystemLizenz_MessageBox
            : CYLATRO.Wawi.Organizer.Ticket.Properties.Resources.KeineBerechtigung_MessageBox, messages.Shown.Single().Message);
    }
}
