/*
 * In-memory versions of the mailbox store, the ticket service, ticket creation and the user
 * account, shared by the ticket tests. InMemoryMailboxStore keeps the send and receive channels,
 * the set of uids already fetched for each receive channel, and an IMAP starting point for each
 * mailbox. InMemoryTicketService and RecordingTicketCreation are both built over the same store.
 * Uids that RecordingTicketCreation turns into tickets are added to the store, so the next
 * GetUnknownUids call leaves them out. TestUserAccountService is its own current account, and each
 * test can set its right and admin flags.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Identity.Abstractions;
using CYLATRO.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests;

/// <summary>Mailboxes and fetched uids kept in memory in place of the Ticketsystem tables.</summary>
internal sealed class InMemoryMailboxStore : IExternalCommunicationService
{
    public List<EmailEingangskanalModel> Eingangskanaele { get; } = new();
    /// <summary>
    /// Uids per receive channel. A channel with no entry counts as having no known uids.
    /// </summary>
    public Dictionary<EmailEingangskanalKey, HashSet<EmailUid>> KnownUids { get; } = new();
    public Dictionary<EmailEingangskanalKey, long> StartingPoints { get; } = new();

    public List<EmailAusgangskanalModel> Ausgangskanaele { get; } = new();

    public IList<EmailAusgangskanalModel> GetAllSendChannels() => Ausgangskanaele;
    public IList<EmailEingangskanalModel> GetAllReceiveChannels() => Eingangskanaele;
    /// <summary>
    /// Returns a new set, so a caller that changes the result leaves the store alone. A channel
    /// with no entry gives an empty set, and the protocol is not used.
    /// </summary>
    public ISet<EmailUid> GetKnownEMailUids(EmailEingangskanalKey postfachKey, Protocol protocol) =>
        new HashSet<EmailUid>(KnownUids.GetValueOrDefault(postfachKey) ?? new HashSet<EmailUid>());
    /// <summary>
    /// Keeps only Pop3EmailUid values. Every channel key in KnownUids appears in the result, even
    /// when its filtered set is empty.
    /// </summary>
    public IDictionary<EmailEingangskanalKey, ISet<EmailUid>> GetKnownPop3EMailUids() =>
        KnownUids.ToDictionary(x => x.Key, x => (ISet<EmailUid>)new HashSet<EmailUid>(x.Value.OfType<Pop3EmailUid>()));
    /// <summary>
    /// Only the numeric ImapUid is kept, and it replaces any earlier starting point for that
    /// mailbox.
    /// </summary>
    public void MarkStartingPointForPostfach(EmailEingangskanalKey postfachKey, ImapEmailUid uid) => StartingPoints[postfachKey] = uid.ImapUid;
}

/// <summary>Ticket service over the in-memory store: known uids are what it stored.</summary>
internal sealed class InMemoryTicketService : TicketService
{
    private readonly InMemoryMailboxStore _store;

    public InMemoryTicketService(InMemoryMailboxStore store) => _store = store;

    /// <summary>
    /// A uid is unknown when its channel has no set or the set lacks it. For example, known {1, 2}
    /// and uids [2, 3] give [3]. ToList builds the result now, so uids the creation step adds later
    /// do not change it.
    /// </summary>
    public override IEnumerable<EmailUid> GetUnknownUids(EmailEingangskanalKey postfachKey, IList<EmailUid> uids) =>
        uids.Where(uid => !(_store.KnownUids.GetValueOrDefault(postfachKey)?.Contains(uid) ?? false)).ToList();

    /// <summary>
    /// The null-conditional makes this a no-op for a channel with no set.
    /// </summary>
    public override void RemoveOutdatedUIDsFromDatabaseBy(EmailEingangskanalKey postfachKey, ISet<EmailUid> outdatedUids) =>
        _store.KnownUids.GetValueOrDefault(postfachKey)?.ExceptWith(outdatedUids);

    public override void DeleteCorruptMessagesOfPostfach(EmailEingangskanalKey postfachKey) { }
    public override Task DeleteCorruptTicketsOfPostfachAsync(EmailEingangskanalKey postfachKey) => Task.CompletedTask;
    public override void DeleteCorruptMessagesOlderThanYesterday() { }
    public override Task DeleteCorruptTicketsAsync() => Task.CompletedTask;
    /// <summary>
    /// Makes one aggregate per key, numbered "T" plus the identifier, so key 7 becomes "T7". The
    /// user and whitelist arguments are not read.
    /// </summary>
    public override ISet<TicketAggregate> GetTickets(ISet<TicketKey> ticketKeys, BenutzerKey benutzer, IAnhangWhitelistAggregate anhangWhitelistAggregate) =>
        new HashSet<TicketAggregate>(ticketKeys.Select(k => new TicketAggregate(k, $"T{k.Identifier}", string.Empty)));
}

/// <summary>Records the mails handed over and makes one ticket of each mail whose uid it is allowed to take.</summary>
internal sealed class RecordingTicketCreation : ICreateTicketsFromMailsService
{
    private readonly InMemoryMailboxStore _store;
    /// <summary>
    /// Starts at 1 and carries on across calls on the same instance, so ticket keys run 1, 2, 3 and
    /// so on.
    /// </summary>
    private int _nextTicket = 1;

    public RecordingTicketCreation(InMemoryMailboxStore store) => _store = store;

    public List<Email> Received { get; } = new();

    public CreatedAndUpdatedTickets CreateTicketsAndMessagesFromMails(IList<Email> emails, EmailEingangskanalModel model, User currentUser,
        HashSet<EmailUid> uidsOfNotCreatedTickets)
    {
        var created = new List<TicketKey>();
        // Only mails whose uid is in uidsOfNotCreatedTickets are recorded and made known. Any
        // other mail passes untouched.
        foreach (var email in emails.Where(e => uidsOfNotCreatedTickets.Contains(e.Uid)))
        {
            Received.Add(email);
            // The channel's uid set is created on first use.
            if (!_store.KnownUids.TryGetValue(model.Key, out var known))
            {
                _store.KnownUids[model.Key] = known = new HashSet<EmailUid>();
            }

            known.Add(email.Uid);
            created.Add(new TicketKey(_nextTicket++));
        }

        // Only the created list is filled. Updated tickets and unsaved tickets and messages are
        // always empty.
        return CreatedAndUpdatedTickets.CreateForTicketCreationResult(created, new List<TicketKey>(), new HashSet<NotPersistedTicket>(), new HashSet<NotPersistedMessage>());
    }
}

/// <summary>
/// Serves as both the service and its CurrentUser. Every authorization request returns HasRight,
/// whichever right is asked for. The user is always key 1, and the mandant and firma keys are null.
/// </summary>
internal sealed class TestUserAccountService : IUserAccountService, IUserAccount
{
    public IUserAccount CurrentUser => this;
    public MandantKey ConnectedMandantKey => null;
    public bool HasRight { get; init; } = true;
    public bool AuthorizeCurrentUser(CYLATRO.Data.Contracts.TransferObjects.Authorization.BenutzerRecht recht) => HasRight;
    public BenutzerKey BenutzerKey { get; } = new BenutzerKey(1);
    public string UserDisplayName => "Test";
    public bool IsAdmin { get; init; } = true;
    public bool UserIsAdmin => IsAdmin;
    public FirmaKey PrimaryBenutzerFirmaKey => null;
}
