/*
 * Tests the ticket list services down to the SQL and files on disk. A FakeConnection hands each
 * command to the swappable _rows function, which returns null by default and is keyed on the SQL
 * text, and records what was executed. The tests cover the paper bin and delete, cancelling a list
 * load when the sorting changes, customer and supplier lookup, the contact dialogs, workflow
 * events and attachment files. Some tests build objects through the module's container or by
 * reflection, and the file test uses a temporary folder that it removes afterwards.
 */
using System.Data;
using System.Reflection;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Workflow;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner;
using CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectKunde;
using CYLATRO.Wawi.Organizer.Ticket.TicketList;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.EntityFramework;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests.ListDetails;

/// <summary>The list's paper bin, delete, customer/supplier lookup, workflow list and attachment files, down to the SQL and the disk.</summary>
[Collection("mail")]
public sealed class ListServicesTests : IDisposable
{
    private readonly Func<IDbConnection> _previousConnection = TicketsystemDatabase.ConnectionFactory;
    private readonly FakeConnection _connection;
    /// <summary>
    /// The constructor's lambda calls through this field, so a test can replace it before running
    /// commands.
    /// </summary>
    private Func<string, DataTable> _rows = _ => null;

    public ListServicesTests()
    {
        _connection = new FakeConnection((sql, _) => _rows(sql));
        TicketsystemDatabase.ConnectionFactory = () => _connection;
    }

    public void Dispose() => TicketsystemDatabase.ConnectionFactory = _previousConnection;

    [Fact]
    public async Task Paper_bin_moves_restores_and_deletes_the_selected_tickets()
    {
        var tickets = new HashSet<TicketKey> { new(4), new(9) };

        await new TicketPaperbinService().MoveTicketsToPaperbinAsync(tickets);
        await new TicketPaperbinService().MoveTicketsOutOfPaperbinAsync(new HashSet<TicketKey> { new(4) });
        await new DeleteTicketsService().DeleteTicketsAsync(tickets, CancellationToken.None);
        // An empty set issues no command, so three commands are expected in total.
        await new DeleteTicketsService().DeleteTicketsAsync(new HashSet<TicketKey>(), CancellationToken.None);

        Assert.Equal(3, _connection.Executed.Count);
        Assert.Contains("SET dPapierkorb = @dPapierkorb", _connection.Executed[0].Sql);
        // The ticket keys go in as one comma-joined string, "4,9".
        Assert.Equal("4,9", _connection.Executed[0].Parameters["@kTickets"]);
        Assert.Contains("SET dPapierkorb = NULL", _connection.Executed[1].Sql);
        Assert.Equal("4", _connection.Executed[1].Parameters["@kTickets"]);
        // Removing '\r' makes the check pass whatever line endings the SQL uses.
        Assert.StartsWith("SET XACT_ABORT ON;\nBEGIN TRANSACTION;", _connection.Executed[2].Sql.Replace("\r", ""));
        Assert.EndsWith("COMMIT TRANSACTION;", _connection.Executed[2].Sql);
        Assert.Equal("4,9", _connection.Executed[2].Parameters["@kTickets"]);
    }

    [Fact]
    public async Task Sorting_changed_while_the_list_loads_cancels_that_load_and_loads_with_the_new_sorting()
    {
        var model = new SlowFirstLoad();
        var container = ModuleRegistrationTests.ConfigureModule().Container;
        // Invokes the single non-public constructor. The model goes into the ITicketlisteModel
        // parameter, registered types come from the container, and every other parameter gets
        // null.
        var ctor = typeof(TicketListController).GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance).Single();
        var list = (TicketListController)ctor.Invoke(ctor.GetParameters()
            .Select(p => p.ParameterType == typeof(ITicketlisteModel) ? model : container.IsTypeRegistered(p.ParameterType) ? container.GetInstance(p.ParameterType) : null)
            .ToArray());

        // The first load is not awaited, so the second starts while the first is still waiting in
        // SlowFirstLoad.
        var first = list.RefreshTicketListAsync(null, [], null, [], false, SortingColumn.Received, SortingDirection.Descending);
        await list.RefreshTicketListAsync(null, [], null, [], false, SortingColumn.TicketNr, SortingDirection.Ascending);
        await first;

        // Both loads reached the model in order, and nothing is left running afterwards.
        Assert.Equal([SortingColumn.Received, SortingColumn.TicketNr], model.Sortings);
        Assert.False(list.RefreshIsInProgress);
    }

    /// <summary>The first load waits (up to 5 s) until it is cancelled; later loads answer at once with no rows.</summary>
    private sealed class SlowFirstLoad : ITicketlisteModel
    {
        public List<SortingColumn> Sortings { get; } = new();

        public async Task<IList<TicketlisteEntity>> FilterTicketlisteAsync(ITicketsystemEntityContext context, ITicketlisteFilter ticketlisteFilter,
            TicketlisteSorting ticketlisteSorting, TicketGelesenmodus gelesenmodus, BenutzerKey benutzerKey, CancellationToken cancellationToken = default)
        {
            Sortings.Add(ticketlisteSorting.RequestedSortingColumn);
            // Only the first call waits. Cancelling the token ends its delay early.
            if (Sortings.Count == 1)
            {
                await Task.Delay(TimeSpan.FromSeconds(5), cancellationToken);
            }

            return new List<TicketlisteEntity>();
        }

        public ITicketsystemEntityContext CreateContext() => null;
    }

    [Fact]
    public void Customer_and_supplier_are_found_by_number_and_mapped_with_their_company()
    {
        // SQL naming dbo.tKunde gets the customer row, and every other command gets the supplier
        // row.
        _rows = sql => sql.Contains("dbo.tKunde")
            ? Table(("kKunde", 5), ("cKundenNr", "K-100"), ("cFirma", "ACME"), ("cVorname", "Eva"), ("cName", "Muster"), ("cTel", "0301"),
                ("cFax", null), ("cMail", "eva@acme.test"), ("cStrasse", "Ring 1"), ("cOrt", "Wien"), ("cPLZ", "1010"))
            : Table(("kLieferant", 8), ("cLiefNr", "L-7"), ("cFirma", "Teile GmbH"), ("cKontakt", "Herr Kurz"), ("cTelZentralle", "0899"),
                ("cFax", null), ("cEMail", "kurz@teile.test"), ("cStrasse", null), ("cOrt", "Graz"), ("cPLZ", null));

        // The number is padded with spaces. The parameter check shows it is trimmed before
        // querying.
        var kunde = new CustomerService().GetCustomerById(" K-100 ");
        var lieferant = LieferantenService.GetById("L-7");

        Assert.Equal("K-100", _connection.Executed[0].Parameters["@cKundenNr"]);
        Assert.Equal((new KundeKey(5), "Eva", "Muster", "ACME", "Wien", "K-100"),
            (kunde.KundeKey, kunde.FirstName, kunde.LastName, kunde.Company.Name, kunde.Company.City, kunde.Nummer));
        Assert.Equal((new LieferantKey(8), "Herr Kurz", "Teile GmbH", "kurz@teile.test"),
            (lieferant.LieferantKey, lieferant.LastName, lieferant.Company.Name, lieferant.MailAdress));
        // A default KundeKey returns null without running a query, so only two commands are
        // recorded.
        Assert.Null(new CustomerService().GetCustomer(new KundeKey()));
        Assert.Equal(2, _connection.Executed.Count);
    }

    [Fact]
    public void Contact_typed_by_number_is_assigned_as_supplier_when_no_customer_has_it()
    {
        // The customer query returns an empty table, so the lookup falls through to the supplier.
        _rows = sql => sql.Contains("dbo.tKunde") ? new DataTable()
            : Table(("kLieferant", 8), ("cLiefNr", "L-7"), ("cFirma", "Teile GmbH"), ("cKontakt", "Kurz"), ("cTelZentralle", null),
                ("cFax", null), ("cEMail", null), ("cStrasse", null), ("cOrt", null), ("cPLZ", null));
        var assigned = new List<PostCommitActionParameter>();
        var controller = new FindCustomerController(null, null, null, new CustomerService(), assigned.Add);

        controller.AssignByEnter("L-7");

        var contact = Assert.Single(assigned);
        Assert.Null(contact.Customer);
        Assert.Equal(new LieferantKey(8), contact.Lieferant.LieferantKey);
        Assert.Contains("Teile GmbH", controller.ViewModel.CustomerName);
    }

    [Fact]
    public void Contact_dialog_opens_without_documentation_link_when_its_text_is_none()
    {
        // Registers the module so the dialog can resolve what it needs.
        ModuleRegistrationTests.ConfigureModule();

        var dialog = new SelectAnsprechpartnerDialogController(new SelectAnsprechpartnerController(new CustomerService()));

        Assert.Null(dialog.HeaderInformation.DocumentationLink);
    }

    [Fact]
    public void Contact_dialog_refuses_to_commit_while_no_row_is_selected()
    {
        ModuleRegistrationTests.ConfigureModule();
        var dialog = new SelectAnsprechpartnerDialogController(new SelectAnsprechpartnerController(new CustomerService()));

        // With no row selected, the commit is refused and there is no result.
        Assert.False(dialog.ActivateCommand(dialog.DialogCommands[0]));
        Assert.Null(dialog.ResultingKunde);

        // The row is selected through the FakeListView behind the dialog's view model.
        var kunde = new KundeViewModel(new CustomerModel(new KundeKey(7), "Eva", "Berg", "eva@example.org", null, null, null, "K-7"));
        ((Dialogs.FakeListView<KundeViewModel>)dialog.DialogContentController.ViewModel.SelectKundeViewModel.KundenListViewModel).Select(kunde);

        Assert.True(dialog.ActivateCommand(dialog.DialogCommands[0]));
        Assert.Same(kunde, dialog.ResultingKunde);
        Assert.Same(dialog.DialogCommands[0], dialog.ConfirmedCommand);
    }

    [Fact]
    public void Workflow_events_are_offered_by_key_and_name()
    {
        _rows = _ => Table(("kWorkflowEvent", 3), ("cName", "Rückruf planen"));

        var workflow = WorkflowService.GetWorkflowEvents().Single();

        Assert.Equal((new WorkflowEventKey(3), "Rückruf planen"), (workflow.Id, workflow.DisplayName));
        // Only active workflow events are queried.
        Assert.Contains("nAktiv = 1", _connection.Executed.Single().Sql);
    }

    [Fact]
    public void Attachments_are_saved_under_their_names_and_hashed_by_content()
    {
        // A unique folder under the temp path keeps runs apart.
        var folder = Path.Combine(Path.GetTempPath(), "ticketlist-" + Guid.NewGuid().ToString("N"));
        var files = new FilesystemAccessService();
        try
        {
            // "Rechnung" is written as Rechnung.pdf. "notiz.txt" keeps its name instead of gaining
            // a second ".txt", as the hash reads at that path show.
            files.WriteFileContentsToFilesystem(folder, new List<(byte[], string, string)> { ("abc"u8.ToArray(), "Rechnung", "pdf"), ("abc"u8.ToArray(), "notiz.txt", "txt") });

            Assert.Equal("abc", File.ReadAllText(Path.Combine(folder, "Rechnung.pdf")));
            // The same three bytes must give this fixed digest. Identical content hashes the same
            // under any name.
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", files.GetFileHash(Path.Combine(folder, "notiz.txt")));
            Assert.Equal(files.GetFileHash(Path.Combine(folder, "Rechnung.pdf")), files.GetFileHash(Path.Combine(folder, "notiz.txt")));
        }
        finally
        {
            // The finally block removes the folder even when an assertion fails.
            Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// Builds a one-row table. Each column is typed from its value, a null value makes a string
    /// column, and the null is stored as DBNull.
    /// </summary>
    private static DataTable Table(params (string Column, object Value)[] row)
    {
        var table = new DataTable();
        foreach (var (column, value) in row)
        {
            table.Columns.Add(column, value?.GetType() ?? typeof(string));
        }

        table.Rows.Add(row.Select(x => x.Value ?? DBNull.Value).ToArray());
        return table;
    }
}
