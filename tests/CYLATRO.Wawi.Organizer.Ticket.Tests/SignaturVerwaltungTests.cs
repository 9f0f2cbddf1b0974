/*
 * Checks SignaturVerwaltungController with an in-memory mailbox store and a connection that
 * records the parameters of every save. That connection answers the signature SELECT with saved
 * HTML only for mailbox 2. Both static hooks are swapped in the constructor and restored in
 * Dispose. The shared mail collection keeps them from running in parallel with other tests that
 * swap them.
 */
using System.Data;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Signatur;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.SignaturVerwaltung;
using Easy.MessageHub;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests;

/// <summary>Signatures per outgoing mailbox: edits survive switching the mailbox and are saved together.</summary>
[Collection("mail")]
public sealed class SignaturVerwaltungTests : IDisposable
{
    private readonly InMemoryMailboxStore _store = new();
    private readonly IExternalCommunicationService _previousStore = ExternalCommunicationService.Store;
    private readonly Func<IDbConnection> _previousConnection = TicketsystemDatabase.ConnectionFactory;
    private readonly List<IReadOnlyDictionary<string, object>> _saved = new();

    public SignaturVerwaltungTests()
    {
        ExternalCommunicationService.Store = _store;
        TicketsystemDatabase.ConnectionFactory = () => new FakeConnection((sql, parameters) =>
        {
            var table = new DataTable();
            // The column is added for every command, so the save path also returns a well-formed,
            // empty table.
            table.Columns.Add("cInhaltHtml");
            if (sql == SignaturVerwaltungService.SelectSql && (int)parameters["@kEmailAusgangskanal"] == 2)
            {
                table.Rows.Add("<p>Gespeichert</p>");
            }
            else if (sql == SignaturVerwaltungService.SaveSql)
            {
                _saved.Add(parameters);
            }

            return table;
        });
    }

    public void Dispose()
    {
        ExternalCommunicationService.Store = _previousStore;
        TicketsystemDatabase.ConnectionFactory = _previousConnection;
    }

    [Fact]
    public async Task Signatures_of_several_mailboxes_are_kept_while_switching_and_saved_together()
    {
        _store.Ausgangskanaele.Add(new EmailAusgangskanalModel { Key = new EmailAusgangskanalKey(1), Name = "Support" });
        _store.Ausgangskanaele.Add(new EmailAusgangskanalModel { Key = new EmailAusgangskanalKey(2), Name = "Vertrieb" });
        var hub = new MessageHub();
        var published = new List<object>();
        hub.RegisterGlobalHandler((_, message) => published.Add(message));
        var controller = new SignaturVerwaltungController(new TestUserAccountService { IsAdmin = false }, hub, new SignaturVerwaltungService());
        // The first edit goes to the initially selected mailbox, which the saved rows below show
        // to be key 1.
        await controller.InitializeAsync();

        controller.ViewModel.Signatur = "<p>Support-Gruss</p>";
        // Switching to mailbox 2 loads its stored signature. Switching back must restore the
        // unsaved Support edit rather than reload mailbox 1, for which the database returns no
        // row.
        controller.ViewModel.SelectedPostfach = controller.ViewModel.Postfaecher[1];
        Assert.Equal("<p>Gespeichert</p>", controller.ViewModel.Signatur);
        controller.ViewModel.Signatur = "<p>Vertrieb-Gruss</p>";
        controller.ViewModel.SelectedPostfach = controller.ViewModel.Postfaecher[0];
        Assert.Equal("<p>Support-Gruss</p>", controller.ViewModel.Signatur);
        // One Save writes a row per edited mailbox, each for the current user, and publishes a
        // single saved message.
        controller.Save();

        Assert.Equal(new[] { (1, "<p>Support-Gruss</p>"), (2, "<p>Vertrieb-Gruss</p>") },
            _saved.Select(p => ((int)p["@kEmailAusgangskanal"], (string)p["@cInhaltHtml"])).OrderBy(x => x.Item1));
        Assert.All(_saved, p => Assert.Equal(1, p["@kBenutzer"]));
        Assert.Single(published.OfType<SignaturVerwaltungGespeichertMessage>());
    }
}
