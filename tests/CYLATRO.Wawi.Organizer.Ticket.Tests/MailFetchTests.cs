/*
 * Runs the IMAP and POP3 input channels against the local test mail server. For each test the
 * static ExternalCommunicationService.Store is replaced by an in-memory store and restored in
 * Dispose. Each test seeds mails and marks the first one as known in the store. It then fetches
 * and checks which mails reached the recording ticket creation and what the delete mode left on
 * the server. The "mail" collection keeps these tests from running alongside the others that share
 * the server and the static store.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests;

/// <summary>Fetching mail from the local IMAP and POP3 servers into Emails, as the input channels do it.</summary>
[Collection("mail")]
public sealed class MailFetchTests : IDisposable
{
    private readonly InMemoryMailboxStore _store = new();
    /// <summary>
    /// The store is static, so the previous one is kept to be put back when the test ends.
    /// </summary>
    private readonly IExternalCommunicationService _previousStore = ExternalCommunicationService.Store;

    public MailFetchTests() => ExternalCommunicationService.Store = _store;

    public void Dispose() => ExternalCommunicationService.Store = _previousStore;

    /// <summary>
    /// Builds a plain, unencrypted mailbox with key 7 on the test host. The other mail tests use it
    /// too, so it is internal.
    /// </summary>
    internal static EmailEingangskanalModel Mailbox(Protocol protocol, string user, int port, LoeschModus loeschModus, string password = TestMailServer.Password) =>
        new(new EmailEingangskanalKey(7), "Support", protocol, TestMailServer.Host, port, VerschluesselungsTyp.Keine, user, password,
            0, 0, $"{user}@localhost", new StatusKey(1), new StatusKey(2), true, loeschModus, null);

    [Theory]
    [InlineData(LoeschModus.NichtLoeschen, 3, 0)]
    [InlineData(LoeschModus.InPapierkorbVerschieben, 0, 3)]
    [InlineData(LoeschModus.EndgueltigLoeschen, 0, 0)]
    public async Task Imap_fetches_unknown_mails_into_emails_and_applies_the_delete_mode(LoeschModus loeschModus, int inboxAfter, int trashAfter)
    {
        // Seed returns the server UIDs of the three mails in the order given.
        var uids = TestMailServer.Seed("imaptest", ("Erste", "kunde@example.org"), ("Zweite", "zweiter@example.org"), ("Dritte", "dritter@example.org"));
        var model = Mailbox(Protocol.Imap, "imaptest", TestMailServer.Imap, loeschModus);
        // Marking the first UID as known leaves only "Zweite" and "Dritte" to fetch.
        _store.KnownUids[model.Key] = new() { new ImapEmailUid(uids[0]) };
        var creation = new RecordingTicketCreation(_store);
        var channel = new ImapInputChannel(model, creation, 2, TimeSpan.FromSeconds(30), new InMemoryTicketService(_store));

        var result = await channel.GetNewMessagesAsync((_, _) => { }, new User(null, "Test"));

        Assert.Equal(new[] { "Zweite", "Dritte" }, creation.Received.Select(e => e.Subject));
        Assert.Equal("zweiter@example.org", creation.Received[0].From);
        Assert.Equal(2, result.CreatedTickets.Count);
        // The highest UID becomes the starting point, which is why the second pass below finds
        // nothing.
        Assert.Equal(uids.Max(), _store.StartingPoints[model.Key]);
        // The counts cover all three seeded mails, including the known one. Keeping leaves 3 in
        // the inbox, the paper-bin mode moves all 3 to trash, and final delete leaves none.
        Assert.Equal((inboxAfter, trashAfter), TestMailServer.Count("imaptest"));

        // A second pass starts after the stored UID and finds nothing new.
        var again = await channel.GetNewMessagesAsync((_, _) => { }, new User(null, "Test"));
        Assert.Empty(again.CreatedTickets);
        Assert.Equal(2, creation.Received.Count);
    }

    [Theory]
    [InlineData(LoeschModus.NichtLoeschen, 3)]
    [InlineData(LoeschModus.EndgueltigLoeschen, 1)]
    public async Task Pop3_fetches_mails_not_in_the_known_register_and_deletes_only_in_delete_mode(LoeschModus loeschModus, int leftOnServer)
    {
        TestMailServer.Seed("poptest", ("Eins", "a@example.org"), ("Zwei", "b@example.org"), ("Drei", "c@example.org"));
        var pop3Uids = TestMailServer.Pop3Uids("poptest");
        var model = Mailbox(Protocol.Pop3, "poptest", TestMailServer.Pop3, loeschModus);
        _store.KnownUids[model.Key] = new() { new Pop3EmailUid(pop3Uids[0]) };
        var creation = new RecordingTicketCreation(_store);
        var channel = new Pop3InputChannel(model, creation, 2, TimeSpan.FromSeconds(30), new InMemoryTicketService(_store));
        var progress = new List<double>();

        var result = await channel.GetNewMessagesAsync((_, value) => progress.Add(value), new User(null, "Test"));

        // The POP3 channel hands the mails over newest first: "Drei" before "Zwei".
        Assert.Equal(new[] { "Drei", "Zwei" }, creation.Received.Select(e => e.Subject));
        Assert.Equal(2, result.CreatedTickets.Count);
        // The progress callback is expected to finish at exactly 100.
        Assert.Equal(100, progress.Last());
        // Final delete removes only the fetched mails, so the known one stays: 1 left.
        Assert.Equal(leftOnServer, TestMailServer.Pop3Uids("poptest").Count);
    }
}
