/*
 * End-to-end tests of answering tickets by mail. Mails go through the test SMTP server, which
 * writes each received mail as a file into a directory. Tests find their own mails there by a
 * random token in the subject. Database commands pass through DetailsDatabase, which gives every
 * message insert the key 100 and records each command with its parameters. The tests cover a
 * single answer, one refused by the server, an answer to several tickets with and without a status
 * change, and a server check that fails for the second ticket. Dispose restores the static mailbox
 * store and the connection factory.
 */
using System.Collections.ObjectModel;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using CYLATRO.Wawi.Organizer.Ticket.Tests.Dialogs;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage;
using DevExpress.XtraRichEdit;
using Easy.MessageHub;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests.ListDetails;

/// <summary>Answers by mail, to one ticket and to several, sent through the SMTP server on 127.0.0.1 and stored as messages.</summary>
[Collection("mail")]
public sealed class AnswerTests : IDisposable
{
    /// <summary>
    /// The directory where the test SMTP server writes received mails.
    /// </summary>
    private const string ReceivedMails = "/tmp/cylatro-mail/smtp";
    private readonly DetailsDatabase _db = new();
    private readonly IExternalCommunicationService _previousStore = ExternalCommunicationService.Store;
    private readonly User _agent = new(new BenutzerKey(1), "Agent");

    /// <summary>
    /// Every insert into tNachricht returns a row with k = 100, so each stored message gets a key.
    /// </summary>
    public AnswerTests() => _db.Answer("INSERT INTO Ticketsystem.tNachricht (kTicket, cBetreff, cInhalt", ["k"], [100]);

    public void Dispose()
    {
        ExternalCommunicationService.Store = _previousStore;
        _db.Dispose();
    }

    [Fact]
    public async Task Answer_goes_out_with_the_signature_to_the_receiver_and_is_stored_as_plain_and_html()
    {
        // A unique token per run keeps mails left in the shared directory by earlier runs from
        // matching.
        var token = Guid.NewGuid().ToString("N");
        var (eingang, ausgang) = Mailboxes(TestMailServer.Password);
        var answered = new TicketdetailsNachrichtMitInhalt
        {
            Nachricht = new TicketdetailsNachricht { Betreff = "Lieferung fehlt", Sendedatum = DateTime.Today, AbsenderAntwortkanal = To("eva@kunde.test") },
            HtmlContentsVorVorgangserkennung = "<p>Wo bleibt sie?</p>",
        };
        // The HTML is the answer followed by HtmlMessageBuilder's rendering of the original
        // message and the signature.
        var html = "<p>Sie kommt morgen.</p>" + HtmlMessageBuilder.BuildHtmlMessageFor(answered, false,
            new UserSignature(_agent.Key, new AusgangskanalKey(3), "<p>Ihr Support-Team</p>", false));
        // RichEditDocumentServer turns the HTML into plain text. That text is what gets stored as
        // cInhalt, hence the checks that it starts with the answer and contains no tags.
        var plain = new RichEditDocumentServer { HtmlText = html }.Text;
        // The subject includes the ticket number T000007, which the sent mail is checked for. The
        // incoming channel is the one matched to outgoing channel 3.
        var data = new TicketResponseData(new TicketKey(7), new AusgangskanalKey(3), MessageSubject.GetValidMessageSubject("Lieferung " + token, "T000007"),
            To("support@firma.test"), [], [], [To("eva@kunde.test")], MatchingImapChannelForSmtpChannelService.GetMatchingEingangskanal(ausgang, [eingang]));

        var sent = await new PersistAndRespondWithTransactionService(new AddMessageService(), null).SendSingleMessageAndSaveToDatabaseAsync(data, plain, html, [],
            [new TicketKey(7)], new Dictionary<AusgangskanalKey, string> { [new AusgangskanalKey(3)] = "support@firma.test" }, ([eingang], [ausgang]), _agent);

        Assert.True(sent);
        var mail = await ReceivedMailAsync(token);
        Assert.Contains("To: eva@kunde.test", mail);
        Assert.Contains("Ihr Support-Team", mail);
        Assert.Contains("T000007", mail);
        var stored = _db.Commands("INSERT INTO Ticketsystem.tNachricht (kTicket, cBetreff, cInhalt").Single();
        Assert.StartsWith("Sie kommt morgen.", (string)stored["@cInhalt"]);
        Assert.DoesNotContain("<p>", (string)stored["@cInhalt"]);
        // Outgoing channel 3 and incoming channel 4 come from Mailboxes, and user 1 comes from
        // _agent.
        Assert.Equal((1, 3, 4, "support@firma.test", 1), ((int)stored["@nRichtung"], (int)stored["@kEmailAusgangskanal"], (int)stored["@kEmailEingangskanal"],
            (string)stored["@cAbsender"], (int)stored["@kBenutzer"]));
        Assert.Contains(_db.Commands(AddMessageService.InsertAddressSql), a => (string)a["@cEmail"] == "eva@kunde.test" && (int)a["@nTyp"] == 1);
        Assert.True(_db.Connection.Committed);
    }

    [Fact]
    public async Task Answer_whose_mail_the_server_refuses_is_not_stored()
    {
        // A wrong password makes the SMTP server refuse the login. The send then fails and no
        // message row is inserted.
        var (eingang, ausgang) = Mailboxes("falsch");
        var data = new TicketResponseData(new TicketKey(7), new AusgangskanalKey(3), MessageSubject.GetValidMessageSubject("Lieferung", "T000007"),
            To("support@firma.test"), [], [], [To("eva@kunde.test")], null);

        var sent = await new PersistAndRespondWithTransactionService(new AddMessageService(), null).SendSingleMessageAndSaveToDatabaseAsync(data, "Text",
            "<p>Text</p>", [], [new TicketKey(7)], new Dictionary<AusgangskanalKey, string>(), ([eingang], [ausgang]), _agent);

        Assert.False(sent);
        Assert.Empty(_db.Commands("INSERT INTO Ticketsystem.tNachricht"));
    }

    [Theory]
    [InlineData(true, 4)]
    [InlineData(false, null)]
    public async Task Answer_to_several_tickets_reaches_each_receiver_and_sets_the_status_only_when_asked(bool updateStatus, int? expectedStatus)
    {
        var token = Guid.NewGuid().ToString("N");
        var (eingang, ausgang) = Mailboxes(TestMailServer.Password);
        // Replaces the static store so the controller can find outgoing channel 3.
        ExternalCommunicationService.Store = new InMemoryMailboxStore { Eingangskanaele = { eingang }, Ausgangskanaele = { ausgang } };
        // Supplies the addresses and rows for tickets 7 and 8. Both are in status 2, so a change
        // to status 4 can be seen.
        _db.Answer("a.cEmailAdresse", ["kTicket", "cTicketNummer", "cEmailAdresse"], [7, "T000007", "support@firma.test"], [8, "T000008", "support@firma.test"])
            .Answer("t.nPrioritaet, t.dErstellt", ["kTicket", "cTicketNummer", "cBetreff", "kStatus", "kBearbeiter", "kKunde", "kLieferant", "nPrioritaet", "dErstellt",
                "dGeaendert", "dPapierkorb"], [7, "T000007", "A", 2, 0, 0, 0, 0, DateTime.Today, DateTime.Today, null], [8, "T000008", "B", 2, 0, 0, 0, 0,
                DateTime.Today, DateTime.Today, null]);
        var user = new TestUserAccountService();
        var ticketService = new TicketService();
        var messages = new FakeMessageWindowService();
        var attachments = new AttachmentsController(new FilesystemAccessService(), user, ticketService, new FakeListView<AttachmentViewModel>(),
            new AttachmentViewModelFactory(), messages, null);
        var controller = new RespondToMultipleTicketsController(new FilesystemAccessService(), user, attachments, ExternalCommunicationService.Store, ticketService,
            new MessageHub(), new AddMessageService(), null, new AnhangWhitelistAggregate(), messages);
        var view = controller.ViewModel;
        view.EmailAusgangskanalSelectionViewModel.SelectedAusgangskanal = new EmailAusgangskanalViewModel(new AusgangskanalKey(3), "Support", true);
        view.TicketRecipients.Add(Recipient(7, "eva@kunde.test"));
        view.TicketRecipients.Add(Recipient(8, "max@kunde.test"));
        view.ResponseSubject = "Lieferung " + token;
        view.ResponseText = "<p>Alles ist unterwegs.</p>";
        // Status 4 is chosen in every case. UpdateStatusAfterwards decides whether it is written,
        // and when it is not, the status parameter is expected to be null.
        view.SelectedStatus = new TicketStatusViewModel(new StatusModel(new StatusKey(4), "Erledigt"));
        view.UpdateStatusAfterwards = updateStatus;

        Assert.True(await controller.TryRespondToTicketsAsync());

        Assert.Equal(2, (await ReceivedMailsAsync(token, 2)).Count);
        Assert.Equal([7, 8], _db.Commands("INSERT INTO Ticketsystem.tNachricht (kTicket, cBetreff, cInhalt").Select(c => (int)c["@kTicket"]));
        Assert.All(_db.Commands(AddMessageService.UpdateTicketSql), c => Assert.Equal(expectedStatus, c["@kStatus"] as int?));
    }

    [Fact]
    public async Task Answer_to_several_tickets_whose_server_check_fails_for_a_later_ticket_stores_the_answer_already_sent()
    {
        var token = Guid.NewGuid().ToString("N");
        var (_, ausgang) = Mailboxes(TestMailServer.Password);
        ExternalCommunicationService.Store = new InMemoryMailboxStore { Ausgangskanaele = { ausgang } };
        _db.Answer("t.nPrioritaet, t.dErstellt", ["kTicket", "cTicketNummer", "cBetreff", "kStatus", "kBearbeiter", "kKunde", "kLieferant", "nPrioritaet",
            "dErstellt", "dGeaendert", "dPapierkorb"], [7, "T000007", "A", 2, 0, 0, 0, 0, DateTime.Today, DateTime.Today, null], [8, "T000008", "B", 2, 0, 0, 0, 0,
            DateTime.Today, DateTime.Today, null]);
        var ticketService = new TicketService();
        var checks = 0;
        // The check returns true only on its first call, because ++checks == 1 holds just once.
        // Ticket 7 passes and ticket 8 fails.
        var service = new RespondToMultipleTicketsService(new TestUserAccountService(), new MessageHub(), ticketService, new OutboundCommunicationService(),
            new FakeMessageWindowService(), null, null, new ServerCheck(() => ++checks == 1));
        var item = new RespondToMultipleTicketsItem([new(new TicketKey(7), To("eva@kunde.test")), new(new TicketKey(8), To("max@kunde.test"))],
            "Lieferung " + token, "Alles ist unterwegs.", [], false);

        // The overall result is false, yet the mail already sent for ticket 7 must still be
        // stored. That means one mail and one insert, for ticket 7 only.
        Assert.False(await service.RespondToTicketsAndSaveToDatabaseAsync(item, ticketService.GetTickets([new TicketKey(7), new TicketKey(8)], _agent.Key).ToList(), false));

        Assert.Single(await ReceivedMailsAsync(token, 1));
        Assert.Equal([7], _db.Commands("INSERT INTO Ticketsystem.tNachricht (kTicket, cBetreff, cInhalt").Select(c => (int)c["@kTicket"]));
    }

    /// <summary>The server check of the reply to several tickets, answering as the function says.</summary>
    private sealed class ServerCheck(Func<bool> reachable) : IInputChannelConnectionTester
    {
        /// <summary>
        /// Calls the function again on each check, so the results can change from call to call.
        /// </summary>
        public Task<MailServerConnectionResult> IsConnectionAvailableAsync(string channelName, string serverAdress, int portNumber) =>
            Task.FromResult(new MailServerConnectionResult(reachable()));
    }

    /// <summary>
    /// A response channel with a default key, the email type and no availability.
    /// </summary>
    private static ResponseChannel To(string address) => new(new AntwortkanalKey(), OutputChannelType.Email, address, Availability.None);

    private static RespondToMultipleTicketsTicketRecipientViewModel Recipient(int ticket, string address)
    {
        var channel = new ResponseChannelViewModel(To(address));
        return new RespondToMultipleTicketsTicketRecipientViewModel("Ticket " + ticket, new ObservableCollection<ResponseChannelViewModel> { channel }, channel,
            new TicketKey(ticket));
    }

    /// <summary>
    /// Builds outgoing channel 3 on the test server with no encryption, and IMAP incoming channel 4
    /// linked to it. The password parameter lets a test make the login fail.
    /// </summary>
    private static (EmailEingangskanalModel, EmailAusgangskanalModel) Mailboxes(string password)
    {
        var ausgang = new EmailAusgangskanalModel
        {
            Key = new EmailAusgangskanalKey(3), Name = "Support", ServerAddress = TestMailServer.Host, ServerPort = TestMailServer.Smtp,
            Cryptography = VerschluesselungsTyp.Keine, Username = "smtptest", UserPassword = password, EmailAddress = "support@firma.test", Standard = true,
        };
        return (new EmailEingangskanalModel { Key = new EmailEingangskanalKey(4), Protocol = Protocol.Imap, EmailAddress = "support@firma.test", EmailAusgangskanal = ausgang },
            ausgang);
    }

    /// <summary>
    /// Single throws when no mail, or more than one, carries the token.
    /// </summary>
    private static async Task<string> ReceivedMailAsync(string token) => (await ReceivedMailsAsync(token, 1)).Single();

    /// <summary>The mails the test SMTP server wrote that carry the token, once there are as many as expected (at most 10 s).</summary>
    private static async Task<List<string>> ReceivedMailsAsync(string token, int count)
    {
        // Polls up to 101 times, 100 ms apart, for about 10 s. It returns whatever it found even
        // when that is fewer than count, so the caller's count assertion reports a mail that never
        // arrived.
        for (var i = 0; ; i++)
        {
            // Every received-*.eml file is read again on each pass.
            var mails = Directory.GetFiles(ReceivedMails, "received-*.eml").Select(File.ReadAllText).Where(m => m.Contains(token)).ToList();
            if (mails.Count >= count || i == 100)
            {
                return mails;
            }

            await Task.Delay(100);
        }
    }
}
