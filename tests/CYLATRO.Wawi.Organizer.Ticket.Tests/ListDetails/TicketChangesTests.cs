/*
 * Drives the ticket details controller and the list's commands against a scripted DetailsDatabase
 * and a real MessageHub. Each test then checks two things: the SQL parameters each change records
 * and the messages published on the hub. xUnit builds a fresh instance per test, so every test
 * gets its own database, hub and capture list. The constructor subscribes that one list to five
 * change message types, which is why the assertions filter it with OfType. The attachment tests
 * build an AttachmentsController over a FakeListView, so a test can put view models into the list
 * directly and inspect their flags afterwards.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Tests.Dialogs;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands.SetPriority;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;
using Easy.MessageHub;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests.ListDetails;

/// <summary>Changing tickets from the details and the list's commands: assignee, status, priority, merge, paper bin, attachments.</summary>
[Collection("mail")]
public sealed class TicketChangesTests : IDisposable
{
    /// <summary>
    /// Scripted database, released in Dispose. Tests register canned answers with Answer. Commands
    /// returns the parameter sets recorded for statements matching an SQL text.
    /// </summary>
    private readonly DetailsDatabase _db = new();
    private readonly MessageHub _hub = new();
    /// <summary>
    /// Holds every captured message in publish order. The paper-bin test's Assert.Empty depends on
    /// nothing arriving here before the restore task completes.
    /// </summary>
    private readonly List<object> _published = new();

    public TicketChangesTests()
    {
        // Only these five message types are captured. A message of any other type published on
        // _hub never reaches _published.
        _hub.Subscribe<TicketStatusChangedMessage>(_published.Add);
        _hub.Subscribe<TicketPriorityChangedMessage>(_published.Add);
        _hub.Subscribe<TicketBearbeiterChangedMessage>(_published.Add);
        _hub.Subscribe<TicketsMergedMessage>(_published.Add);
        _hub.Subscribe<TicketRestoredMessage>(_published.Add);
    }

    public void Dispose() => _db.Dispose();

    [Fact]
    public async Task Status_priority_and_assignee_set_in_the_details_are_stored_and_announced()
    {
        // Canned answer for the user lookup. The assertions below expect key 1 in the assignee SQL
        // and this row's name in the published assignee message.
        _db.Answer("FROM dbo.tBenutzer", ["kBenutzer", "cName"], [1, "Test"]);
        var controller = new TicketInformationsViewController(new FakeDialogWindowService(_ => null), new TestUserAccountService(), _hub, new NoRecognition(),
            new TicketService(), new NoCustomerEditor(), new CustomerService());
        // Ticket 7 starts at low priority and status 2, so each of the three changes below moves
        // it to a different value.
        var ticket = new TicketInformationsModel(new TicketKey(7), null, null, null, TicketPriority.Low, new StatusKey(2),
            [new Nachricht(DateTime.Today, "eva@kunde.test")], []);
        controller.SetCurrentSelectedTicket(ticket);

        await controller.UpdateToSelectedStatusAsync(ticket, new StatusKey(4), "Erledigt");
        controller.UpdateTicketPriority(ticket, TicketPriority.High);
        controller.SetCurrentUserAsAgentForCurrentSelectedTicket();

        // The ticket key reaches the SQL as a string (here "7"), while the status is an int
        // parameter. Single also checks that the statement ran exactly once.
        Assert.Equal(("7", 4), ((string)_db.Commands(TicketService.SetStatusSql).Single()["@kTickets"], (int)_db.Commands(TicketService.SetStatusSql).Single()["@kStatus"]));
        Assert.Equal((int)TicketPriority.High, (int)_db.Commands(TicketService.SetPrioritySql).Single()["@nPrioritaet"]);
        Assert.Equal(1, (int)_db.Commands(TicketService.SetAssigneeSql).Single()["@kBenutzer"]);
        Assert.Equal("Erledigt", _published.OfType<TicketStatusChangedMessage>().Single().StatusName);
        Assert.Equal(TicketPriority.High, _published.OfType<TicketPriorityChangedMessage>().Single().NewPriority);
        Assert.Equal("Test", _published.OfType<TicketBearbeiterChangedMessage>().Single().NeuerBearbeiter.Name);
    }

    [Fact]
    public void List_sets_the_priority_and_removes_the_assignee_of_the_selected_tickets()
    {
        // Two rows are selected, so each command has to handle a list of keys.
        var selected = new[] { Row(7), Row(8) };

        new SetPriorityToMediumCommand(new TicketService(), _hub).Execute(selected);
        new RemoveAgentCommand(new TicketService(), _hub).Execute(selected);

        // Both keys go out in one statement as "7,8". The command for medium priority stores
        // TicketPriority.Normal.
        Assert.Equal(("7,8", (int)TicketPriority.Normal), ((string)_db.Commands(TicketService.SetPrioritySql).Single()["@kTickets"],
            (int)_db.Commands(TicketService.SetPrioritySql).Single()["@nPrioritaet"]));
        // Removing the assignee writes DBNull rather than a key, and the message that follows
        // carries a null new assignee.
        Assert.Equal(DBNull.Value, _db.Commands(TicketService.SetAssigneeSql).Single()["@kBenutzer"]);
        var removed = _published.OfType<TicketBearbeiterChangedMessage>().Single();
        // Order makes the check independent of the order in which the command collects the keys.
        Assert.Equal([7, 8], removed.TicketKeys.Select(k => k.Identifier).Order());
        Assert.Null(removed.NeuerBearbeiter);
    }

    [Fact]
    public void Assignee_removed_in_the_list_is_cleared_in_the_details()
    {
        // The controller and the command below share _hub. That shared hub is the only path by
        // which the list change reaches the details.
        var controller = new TicketInformationsViewController(new FakeDialogWindowService(_ => null), new TestUserAccountService(), _hub, new NoRecognition(),
            new TicketService(), new NoCustomerEditor(), new CustomerService());
        controller.SetCurrentSelectedTicket(new TicketInformationsModel(new TicketKey(7), null, null, null, TicketPriority.Low, new StatusKey(2), [], []));
        controller.ViewModel.SelectedAgent = new Shared.ViewModels.AssigneeViewModel(new Core.Contracts.Shared.User(new BenutzerKey(1), "Agent"));

        // After this publish, the details view model must have dropped the agent that was set by
        // hand.
        new RemoveAgentCommand(new TicketService(), _hub).Execute([Row(7)]);

        Assert.Null(controller.ViewModel.SelectedAgent);
    }

    [Fact]
    public void Merge_keeps_the_last_selected_ticket_and_moves_the_others_into_it()
    {
        var messages = new FakeMessageWindowService();
        // With three rows selected, the last one (9) becomes the destination and the others (7, 8)
        // become sources, as the assertions below confirm.
        new MergeTicketsCommand(new TicketService(), messages, _hub).Execute([Row(7), Row(8), Row(9)]);

        var merge = _db.Commands(TicketService.MergeSql).Single();
        Assert.Equal((9, "7,8"), ((int)merge["@kZiel"], (string)merge["@kQuellen"]));
        // The merge statement runs in a transaction, and the command commits it.
        Assert.True(_db.Connection.Committed);
        var merged = _published.OfType<TicketsMergedMessage>().Single();
        Assert.Equal(9, merged.DestinationTicket.Identifier);
        Assert.Equal([7, 8], merged.TicketsToMerge.Select(k => k.Identifier));
        // The shown message counts all three tickets, the destination included.
        Assert.StartsWith("Es werden 3 Tickets zusammengeführt.", messages.Shown.Single().Message);
    }

    [Fact]
    public async Task Restored_tickets_are_announced_once_they_are_out_of_the_paper_bin()
    {
        // The paper-bin fake returns this task, so the test decides when the restore finishes.
        var restore = new TaskCompletionSource();
        var command = new MoveTicketsOutOfPaperbinCommand(_hub, new PaperbinAwaiting(restore.Task));

        command.Execute([Row(7, inPaperbin: true)]);
        // Nothing is published while the restore is still pending.
        Assert.Empty(_published);
        restore.SetResult();
        // Execute gives back nothing to await, so the test pauses briefly to let the publish after
        // the restore run.
        await Task.Delay(50);

        Assert.Equal(7, _published.OfType<TicketRestoredMessage>().Single().RestoredTickets.Single().TicketKey);
    }

    [Fact]
    public void Attachment_removed_again_is_no_longer_an_added_one()
    {
        // A real file is used because the controller gets the real filesystem service.
        var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "rechnung.pdf");
        File.WriteAllBytes(file, [1]);
        var attachments = Attachments(out _);

        attachments.AddAttachment(new AttachmentViewModel(file, "h1", true));
        // A second attachment with its own path and hash, so the count below is 2.
        attachments.AddAttachment(new AttachmentViewModel(file + ".2", "h2", true));
        var added = attachments.GetAddedAttachments().Count;
        // Clearing must also empty the set of added attachments, not just the list.
        attachments.ClearAttachments();

        Assert.Equal(2, added);
        Assert.Empty(attachments.GetAddedAttachments());
    }

    [Fact]
    public void Message_attachments_are_released_and_saved_to_a_folder()
    {
        // Content answer for the attachment read: bytes {4, 2} under the name lieferschein.pdf.
        // The save step writes these bytes into the folder.
        _db.Answer(TicketService.SelectAttachmentFilesSql, ["bInhalt", "cDateiname"], [new byte[] { 4, 2 }, "lieferschein.pdf"]);
        var attachments = Attachments(out var list);
        // Attachment of message attachment key 12. It is placed straight into the list view so the
        // share step can find it and update its flags.
        var flagged = new AttachmentViewModel(new DateiKey(), new NachrichtAnhangKey(12), "lieferschein", ".pdf", false, "h", false, false, true);
        list.Add(flagged);
        var folder = Directory.CreateTempSubdirectory().FullName;

        attachments.ShareAttachments([new NachrichtAnhangKey(12)]);
        attachments.LoadAttachmentContentsFromDatabaseAndSaveTo(folder, [new NachrichtAnhangKey(12)]);

        var released = _db.Commands(TicketService.SetAttachmentStateSql).Single();
        // Sharing writes ShareAccepted for the key list "12" in a single statement. The view model
        // is then marked explicitly shared and not unshared.
        Assert.Equal(((int)Core.Contracts.AnhangWhitelist.FreigabeStatus.ShareAccepted, "12"), ((int)released["@nFreigabeStatus"], (string)released["@kAnhaenge"]));
        Assert.Equal((true, false), (flagged.IsExplicitlyShared, flagged.IsExplicitlyUnshared));
        Assert.Equal(new byte[] { 4, 2 }, File.ReadAllBytes(Path.Combine(folder, "lieferschein.pdf")));
    }

    /// <summary>
    /// Minimal list row: only the ticket key and the paper-bin flag are set.
    /// </summary>
    private static TicketlisteEntity Row(int ticket, bool inPaperbin = false) => new() { TicketKey = ticket, IsInPaperbin = inPaperbin };

    /// <summary>
    /// Builds an attachments controller and hands back its list view, so tests can add and inspect
    /// view models. The last constructor argument is passed as null.
    /// </summary>
    private static AttachmentsController Attachments(out FakeListView<AttachmentViewModel> list)
    {
        list = new FakeListView<AttachmentViewModel>();
        return new AttachmentsController(new FilesystemAccessService(), new TestUserAccountService(), new TicketService(), list, new AttachmentViewModelFactory(),
            new FakeMessageWindowService(), null);
    }

    /// <summary>
    /// Paper-bin fake. Moving tickets into the bin completes at once. Moving them out returns the
    /// task the test controls.
    /// </summary>
    private sealed class PaperbinAwaiting(Task restore) : ITicketPaperbinService
    {
        public Task MoveTicketsToPaperbinAsync(ISet<TicketKey> tickets) => Task.CompletedTask;

        public Task MoveTicketsOutOfPaperbinAsync(ISet<TicketKey> tickets) => restore;
    }

    /// <summary>
    /// Stub with recognition reported as disabled and every action a no-op.
    /// </summary>
    private sealed class NoRecognition : IVorgangserkennungWorker
    {
        public bool IsVorgangserkennungEnabled() => false;
        public Task ErkenneVorgaengeFromWorkloadAsync() => Task.CompletedTask;
        public Task InitializeAsync() => Task.CompletedTask;
        public void Push(ISet<TicketKey> ticketKeys) { }
    }

    /// <summary>
    /// Stub customer editor. The event ignores handlers, editing does nothing, and creating a
    /// customer yields KundeKey.Empty.
    /// </summary>
    private sealed class NoCustomerEditor : IKundeBearbeitenDialogService
    {
        public event Action<KundeKey> KundeEdited { add { } remove { } }
        public void EditKunde(KundeKey kundeKey) { }
        public Task<KundeKey> CreateNewKundeAsync(KundeBearbeitenPresets presets) => Task.FromResult(KundeKey.Empty);
    }
}
