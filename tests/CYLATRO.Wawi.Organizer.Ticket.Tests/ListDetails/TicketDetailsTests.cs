/*
 * Checks how a single ticket's details are loaded, shown and stored, end to end through
 * TicketService, DraftService and the editor controllers. DetailsDatabase answers statements whose
 * SQL contains a registered text with canned rows, and it records the parameters of each
 * statement. The large loading test feeds every query the selection needs, then passes the result
 * on into the details and answer-editor factories. The note, phone-call and draft tests write real
 * temporary files, because the real filesystem service reads and hashes them. They then check the
 * insert parameters and what is read back. Two tests resolve SingleTicketSelectedController from
 * the module's configured container.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
using CYLATRO.Wawi.Organizer.Ticket.Shared.TicketMailadresses;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage.OffeneSendungen;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateNote;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails;
using CYLATRO.Wawi.Organizer.Ticket.Tests.Dialogs;
using Easy.MessageHub;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests.ListDetails;

/// <summary>The details of a selected ticket, notes, phone calls and drafts, down to the SQL.</summary>
[Collection("mail")]
public sealed class TicketDetailsTests : IDisposable
{
    /// <summary>
    /// Fixed creation time for the canned messages, notes and calls. The messages are offset by
    /// whole days, which fixes their order.
    /// </summary>
    private static readonly DateTime Monday = new(2026, 3, 2, 9, 0, 0);
    private readonly DetailsDatabase _db = new();
    private readonly User _agent = new(new BenutzerKey(1), "Agent");

    public void Dispose() => _db.Dispose();

    [Fact]
    public async Task Selected_ticket_is_loaded_with_its_history_contact_groups_and_last_order()
    {
        // Ticket row with priority 3 and supplier key 0. The assertions expect these to come back
        // as TicketPriority.High and as no supplier. Messages 11 and 13 have direction 0 and
        // message 12 has direction 1, so 13 is the newest incoming message. Among 13's addresses,
        // the assertions read type 3 as reply-to and type 2 as Cc.
        _db.Answer("t.nVonBenutzerErstellt", ["kTicket", "cTicketNummer", "cBetreff", "kStatus", "cStatus", "kBearbeiter", "cBearbeiter", "kKunde", "kLieferant",
                "nPrioritaet", "nVonBenutzerErstellt"], [7, "T000007", "Lieferung fehlt", 2, "Offen", 1, "Agent", 5, 0, 3, false])
            .Answer("n.kBenutzer, b.cName AS cBenutzer", ["kNachricht", "kTicket", "cBetreff", "cInhalt", "nRichtung", "dErstellt", "kEmailEingangskanal",
                    "kEmailAusgangskanal", "nEingebetteteBilderAnzeigen", "kBenutzer", "cBenutzer", "nHatAnhaenge"],
                [11, 7, "Lieferung fehlt", "Wo bleibt sie?", 0, Monday, 4, 3, false, 0, null, true],
                [12, 7, "Lieferung fehlt", "Wir prüfen das.", 1, Monday.AddDays(1), 0, 3, true, 1, "Agent", false],
                [13, 7, "Lieferung fehlt", "Noch nicht da.", 0, Monday.AddDays(2), 4, 3, false, 0, null, false])
            .Answer("a.kNachrichtAdresse", ["kNachrichtAdresse", "kNachricht", "cEmail", "nTyp"],
                [1, 11, "eva@kunde.test", 0], [2, 11, "support@firma.test", 1], [3, 13, "eva@kunde.test", 0], [4, 13, "einkauf@kunde.test", 3],
                [5, 13, "chef@kunde.test", 2])
            .Answer("SELECT DISTINCT v.kNachricht", ["kNachricht", "nVorgangsTyp", "cVorgangId", "cNummer"], [13, (int)VorgangsTyp.Auftrag, "55", "AU-55"])
            .Answer("FROM Ticketsystem.tNotiz o", ["kNotiz", "kTicket", "kBenutzer", "cBenutzer", "dErstellt", "nHatAnhaenge"], [21, 7, 1, "Agent", Monday, true])
            .Answer("FROM Ticketsystem.tTelefonat c", ["kTelefonat", "kTicket", "kBenutzer", "cBenutzer", "nRichtung", "cTelefonnummer", "dErstellt", "nHatAnhaenge"],
                [31, 7, 1, "Agent", 1, "0301 555", Monday, false])
            .Answer("FROM Ticketsystem.tTicketGruppe tg JOIN", ["kTicket", "kGruppe", "cName", "cFarbe"], [7, 9, "Reklamation", "#FF0000"])
            .Answer("FROM dbo.tKunde k", ["kKunde", "cKundenNr", "cFirma", "cVorname", "cName", "cTel", "cFax", "cMail", "cStrasse", "cOrt", "cPLZ"],
                [5, "K-5", "Kunde AG", "Eva", "Muster", null, null, "eva@kunde.test", null, "Wien", null])
            .Answer("SELECT kKunde, cMail, nTyp, nStandard", ["kKunde", "cMail", "nTyp", "nStandard"], [5, "eva@kunde.test", 1, true], [5, "lager@kunde.test", 2, false])
            .Answer("FROM Verkauf.tAuftrag a", ["kAuftrag", "cAuftragsNr", "cWaehrung", "cVersandart", "cZahlungsart", "fSumme", "kLieferschein", "cLieferscheinNr"],
                [55, "AU-55", "EUR", "DHL", "Rechnung", 19.9m, 66, "LS-66"]);

        // Loads one ticket for user key 1. Every query the selection runs is served by the answers
        // above.
        var ticket = (await new TicketService().GetTicketDataForTicketSelectionChangedAsync(new HashSet<TicketKey> { new(7) }, _agent.Key)).Single();

        Assert.Equal(("T000007", "Offen", TicketPriority.High, "Agent"), (ticket.EindeutigeId, ticket.Status.Name, ticket.Prioritaet, ticket.Bearbeiter.Name));
        // Message 13 is expected here, because the outgoing message 12 is not considered, even
        // though it lies between 11 and 13 in time.
        Assert.Equal(13, ticket.NeuesteEingehendeNachricht.Key.Identifier);
        Assert.Equal("einkauf@kunde.test", ticket.NeuesteEingehendeNachricht.AntwortAnResponseChannel.Single().ResponseAddress);
        Assert.Equal("chef@kunde.test", ticket.NeuesteEingehendeNachricht.Cc.Single().ResponseAddress);
        Assert.True(ticket.NeuesteEingehendeNachricht.HatVorgaengeZugeordnet);
        // Only the earliest message counts as the ticket's initial one.
        Assert.Equal([true, false, false], ticket.Messages.Select(m => m.IstInitialeNachrichtDesTickets));
        Assert.Contains("T000007", ticket.Messages.First().BetreffMitEindeutigerId);
        // Only message 12 has direction 1, and it carries the user name from its row as creator.
        Assert.Equal("Agent", ticket.Messages.Single(m => m.Richtung == MessageDirection.Outgoing).Ersteller.Name);
        Assert.True(ticket.Notizen.Single().HatAnhaenge);
        Assert.Equal(("0301 555", MessageDirection.Outgoing), (ticket.Telefonate.Single().Telefonnummer, ticket.Telefonate.Single().Richtung));
        // The group colour string passes through unchanged from the group row.
        Assert.Equal("#FF0000", ticket.Gruppen.Single().Farbe.ColorString);
        // Both mail rows for customer 5 are kept, the default one and the other one.
        Assert.Equal(2, ticket.Kunde.MailAddressesAggregate.MailAddresses.Count);
        Assert.Null(ticket.Lieferant);
        // Order 55 carries delivery note 66, and for this row the test expects the status
        // Geliefert along with both numbers.
        Assert.Equal(("AU-55", "LS-66", AuftragLieferStatus.Geliefert), (ticket.RecentCustomerData.LetzteAuftragsnummer,
            ticket.RecentCustomerData.LetzteLieferscheinnummer, ticket.RecentCustomerData.LetzterLieferstatus));

        // What the details and the answer editor make of it.
        var details = TicketdetailsModelFactory.CreateFrom(ticket);
        // The answer editor takes message 13's type-0 address as the sender to reply to and its
        // type-3 address as the reply-to list. It takes outgoing channel 3 from the message row.
        var answer = CreateMessageModelFactory.CreateFrom(ticket);
        Assert.Equal((3, 1, 1, "K-5"), (details.Nachrichten.Count, details.Notizen.Count, details.Telefonate.Count, details.Kunde.Nummer));
        Assert.Equal("eva@kunde.test", answer.AbsenderAdresseDerNeuestenEingehendenNachricht);
        Assert.Equal(["einkauf@kunde.test"], answer.AntwortAnAdressenDerNeuestenEingehendenNachricht);
        Assert.Equal(3, answer.AusgangskanalKey.Identifier);
    }

    [Fact]
    public void Last_order_of_a_customer_without_orders_cannot_be_opened()
    {
        // Built with a null dependency. Only command availability is checked, and nothing is
        // executed.
        var recent = new Ticketdetails.SingleTicketSelected.TicketDetails.RecentMetadata.RecentMetadataController(null);

        // Customer data with a customer number but no order or delivery note. Only the customer
        // command should be available.
        recent.InitializeData(new KundeKey(5), new TicketdetailsRecentCustomerData { Kundennummer = "K-5" });

        Assert.True(recent.ViewModel.OpenKundeCommand.CanExecute(null));
        Assert.False(recent.ViewModel.OpenAuftragCommand.CanExecute(null));
        Assert.False(recent.ViewModel.OpenLieferscheinCommand.CanExecute(null));
    }

    [Fact]
    public void Note_is_stored_with_its_file_and_read_back()
    {
        var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "angebot.pdf");
        File.WriteAllBytes(file, [1, 2, 3]);
        // The insert answers hand back new keys: note 21, file 40 and link 50. The last answer
        // serves the read-back of the note with its file.
        _db.Answer("INSERT INTO Ticketsystem.tNotiz (", ["k"], [21])
            .Answer("INSERT INTO Ticketsystem.tDatei", ["k"], [40])
            .Answer("INSERT INTO Ticketsystem.tNotizAnhang", ["k"], [50])
            .Answer("FROM Ticketsystem.tNotiz o LEFT JOIN", ["cInhalt", "kDatei", "cDateiname", "cHash"], ["<p>Rückruf</p>", 40, "angebot.pdf", "abc"]);

        // The note, its file row, the note–file link and the ticket's change time are expected in
        // one committed transaction.
        var note = new TicketService().CreateNoteAndAddToTicket(new TicketKey(7), "<p>Rückruf</p>", [file], _agent);
        var shown = TicketService.LoadNotizData(new TicketdetailsNotiz(null, note.CreationDate, note.HasAttachments(), note.Key));

        // Committed shows that the inserts below ran in a transaction that was completed.
        Assert.True(_db.Connection.Committed);
        Assert.Equal((7, 1, "<p>Rückruf</p>"), ((int)_db.Commands("INSERT INTO Ticketsystem.tNotiz (")[0]["@kTicket"],
            (int)_db.Commands("INSERT INTO Ticketsystem.tNotiz (")[0]["@kBenutzer"], (string)_db.Commands("INSERT INTO Ticketsystem.tNotiz (")[0]["@cInhalt"]));
        var stored = _db.Commands("INSERT INTO Ticketsystem.tDatei").Single();
        // Size 3 is the byte count written to the temp file, and the stored name keeps its
        // extension.
        Assert.Equal(("angebot.pdf", 3), ((string)stored["@cDateiname"], (int)stored["@nGroesse"]));
        // The same service computes the hash over the same file, so the stored value must match
        // exactly.
        Assert.Equal(new FilesystemHash(file).Value, stored["@cHash"]);
        Assert.Equal((21, 40), ((int)_db.Commands("INSERT INTO Ticketsystem.tNotizAnhang")[0]["@kNotiz"], (int)_db.Commands("INSERT INTO Ticketsystem.tNotizAnhang")[0]["@kDatei"]));
        Assert.Single(_db.Commands("UPDATE Ticketsystem.tTicket SET dGeaendert"));
        Assert.Equal((21, true), (note.Key.Identifier, note.HasAttachments()));
        // On read-back the file name is split into the name and its extension.
        Assert.Equal(("<p>Rückruf</p>", "angebot", ".pdf", 40), (shown.HtmlContent, shown.Attachments.Single().Dateiname, shown.Attachments.Single().Dateityp,
            shown.Attachments.Single().DateiKey.Identifier));
    }

    [Fact]
    public void Phone_call_is_stored_with_its_number_and_direction()
    {
        // The insert returns call key 31, which the UI entry must carry.
        _db.Answer("INSERT INTO Ticketsystem.tTelefonat", ["k"], [31]);

        var call = new TicketService().CreateTelefonatAndAddToTicket(new TicketKey(7), "0301 555", "<p>Kunde ruft zurück</p>", MessageDirection.Incoming, [], _agent);
        var entry = TicketForUiFactory.CreateTelefonatFrom(call);

        var insert = _db.Commands("INSERT INTO Ticketsystem.tTelefonat").Single();
        // Incoming is stored as direction 0. In the loading test, direction 1 came back as
        // outgoing.
        Assert.Equal((7, 1, 0, "0301 555"), ((int)insert["@kTicket"], (int)insert["@kBenutzer"], (int)insert["@nRichtung"], (string)insert["@cTelefonnummer"]));
        Assert.True(_db.Connection.Committed);
        Assert.Equal((31, MessageDirection.Incoming, "0301 555", false, "Agent"), (entry.Key.Identifier, entry.Richtung, entry.Telefonnummer, entry.HatAnhaenge,
            entry.Ersteller.Name));
    }

    [Fact]
    public void Answer_draft_is_kept_per_user_and_restored()
    {
        var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "foto.jpg");
        File.WriteAllBytes(file, [9, 9]);
        IReadOnlyDictionary<string, object> saved = null;
        // The insert handler keeps the parameters it receives so the select handler can echo them.
        // That turns the load into a true round trip of what was saved.
        _db.Answer(DraftService.InsertSql, p => { saved = p; return Rows.Of(["k"], [70]); })
            .Answer("INSERT INTO Ticketsystem.tDatei", ["k"], [80])
            .Answer(DraftService.SelectSql, _ => Rows.Of(["kEntwurf", "cInhalt", "cEmpfaenger", "cBetreff", "kEmailAusgangskanal", "nRichtung", "cTelefonnummer"],
                [70, saved["@cInhalt"], saved["@cEmpfaenger"], saved["@cBetreff"], saved["@kEmailAusgangskanal"], saved["@nRichtung"], saved["@cTelefonnummer"]]))
            .Answer(DraftService.SelectAttachmentsSql, ["kDatei", "cDateiname", "cHash", "nGroesse"], [80, "foto.jpg", "h", 2]);
        // E-mail response channel with a fresh key and Availability.None, used for To, Cc and Bcc.
        ResponseChannel To(string address) => new(new AntwortkanalKey(), OutputChannelType.Email, address, Availability.None);
        var attachment = new MessageDraftAttachment(new MessageDraftAttachmentKey(), "foto",
            new MessageAttachment(true, Core.Contracts.AnhangWhitelist.FreigabeStatus.New, new NachrichtAnhangKey(),
                new AttachmentFile(new DateiKey(), _agent.Key, "foto", ".jpg", 2, "h", file, [9, 9])));
        var draft = new MessageDraft(new MessageDraftKey(), new TicketKey(7), new AusgangskanalKey(3), "Ihre Lieferung", "<p>Hallo</p>", To("eva@kunde.test"),
            [To("chef@kunde.test")], [To("archiv@firma.test")], [attachment]);

        // Saving first deletes this user's existing draft for ticket 7, with type 0 for this
        // message draft. It then inserts the draft (key 70) and links its file (key 80).
        DraftService.SaveMessageDrafts([draft], _agent.Key);
        var restored = DraftService.LoadMessageDraft(new TicketKey(7), _agent.Key);
        // Deletion goes by the restored draft's key, 70, as the last assertion checks.
        DraftService.DeleteMessageDrafts([restored]);

        Assert.Equal((7, 1, 0), ((int)_db.Commands(DraftService.DeleteExistingSql)[0]["@kTicket"], (int)_db.Commands(DraftService.DeleteExistingSql)[0]["@kBenutzer"],
            (int)_db.Commands(DraftService.DeleteExistingSql)[0]["@nTyp"]));
        Assert.Equal((70, 80), ((int)_db.Commands(DraftService.InsertAttachmentSql)[0]["@kEntwurf"], (int)_db.Commands(DraftService.InsertAttachmentSql)[0]["@kDatei"]));
        Assert.Equal(("Ihre Lieferung", "<p>Hallo</p>", 3), (restored.Subject, restored.HtmlContent, restored.AusgangskanalKey.Identifier));
        Assert.Equal(("eva@kunde.test", "chef@kunde.test", "archiv@firma.test"), (restored.ResponseChannel.ResponseAddress,
            restored.CcChannels.Single().ResponseAddress, restored.BccChannels.Single().ResponseAddress));
        // The restored attachment keeps the stored file name and file key 80.
        Assert.Equal(("foto.jpg", 80), (restored.Attachments.Single().Attachment.File.GetFileName(), restored.Attachments.Single().Attachment.File.Key.Identifier));
        Assert.Equal(70, (int)_db.Commands(DraftService.DeleteSql).Single()["@kEntwurf"]);
    }

    [Fact]
    public async Task Restored_note_draft_with_one_file_is_stored_again_with_it_once()
    {
        // A stored note draft with one file, whose contents are loaded by key 80. New inserts
        // return draft 72 and file 81.
        _db.Answer(DraftService.SelectSql, ["kEntwurf", "cInhalt", "cEmpfaenger", "cBetreff", "kEmailAusgangskanal", "nRichtung", "cTelefonnummer"],
                [71, "<p>Rückruf</p>", null, null, 0, 0, null])
            .Answer(DraftService.SelectAttachmentsSql, ["kDatei", "cDateiname", "cHash", "nGroesse"], [80, "angebot.pdf", "h", 3])
            .Answer(FileService.SelectContentsSql, ["kDatei", "bInhalt"], [80, new byte[] { 1, 2, 3 }])
            .Answer(DraftService.InsertSql, ["k"], [72])
            .Answer("INSERT INTO Ticketsystem.tDatei", ["k"], [81]);
        var user = new TestUserAccountService();
        var attachments = new AttachmentsController(new FilesystemAccessService(), user, new TicketService(), new FakeListView<AttachmentViewModel>(),
            new AttachmentViewModelFactory(), new FakeMessageWindowService(), null);
        var notes = new CreateNoteController(new FilesystemAccessService(), user, new MessageHub(), new TicketService(), attachments, new AttachmentViewModelFactory(), null, null);
        await notes.InitializeAsync();
        notes.SetSelectedTicket(new CreateNoteModel(new TicketKey(7)));

        // Restoring, syncing from the view model and persisting must produce exactly one link,
        // from draft 72 to file 81, and no duplicate.
        notes.UpdateEditorContentsWith(new TicketKey(7));
        notes.SynchronizeDraftsFromCurrentViewModelState();
        notes.PersistDrafts();

        Assert.Equal((72, 81), ((int)_db.Commands(DraftService.InsertAttachmentSql).Single()["@kEntwurf"], (int)_db.Commands(DraftService.InsertAttachmentSql).Single()["@kDatei"]));
    }

    [Fact]
    public async Task Restored_note_draft_keeps_two_files_of_the_same_name_apart()
    {
        // Two files share the name angebot.pdf but differ in key and hash. The content handler
        // returns key 80's bytes for "80" and key 81's bytes for any other request.
        _db.Answer(DraftService.SelectSql, ["kEntwurf", "cInhalt", "cEmpfaenger", "cBetreff", "kEmailAusgangskanal", "nRichtung", "cTelefonnummer"],
                [71, "<p>Rückruf</p>", null, null, 0, 0, null])
            .Answer(DraftService.SelectAttachmentsSql, ["kDatei", "cDateiname", "cHash", "nGroesse"], [80, "angebot.pdf", "h", 3], [81, "angebot.pdf", "i", 2])
            .Answer(FileService.SelectContentsSql, p => Equals(p["@kDateien"], "80")
                ? Rows.Of(["kDatei", "bInhalt"], [80, new byte[] { 1, 2, 3 }]) : Rows.Of(["kDatei", "bInhalt"], [81, new byte[] { 4, 5 }]));
        var user = new TestUserAccountService();
        var attachments = new AttachmentsController(new FilesystemAccessService(), user, new TicketService(), new FakeListView<AttachmentViewModel>(),
            new AttachmentViewModelFactory(), new FakeMessageWindowService(), null);
        var notes = new CreateNoteController(new FilesystemAccessService(), user, new MessageHub(), new TicketService(), attachments, new AttachmentViewModelFactory(), null, null);
        await notes.InitializeAsync();

        notes.UpdateEditorContentsWith(new TicketKey(7));

        // Each restored attachment's file on disk must hold its own bytes, so one same-named file
        // cannot overwrite the other.
        Assert.Equal([[1, 2, 3], [4, 5]], notes.ViewModel.FileUploadControlViewModel.GetAttachments().Select(a => File.ReadAllBytes(a.FilePath)));
    }

    [Fact]
    public async Task Saved_note_is_not_written_back_as_a_draft_by_the_next_draft_sync()
    {
        // Minimal ticket with customer key 0 and a single incoming message.
        _db.Answer("t.nVonBenutzerErstellt", ["kTicket", "cTicketNummer", "cBetreff", "kStatus", "cStatus", "kBearbeiter", "cBearbeiter", "kKunde", "kLieferant",
            "nPrioritaet", "nVonBenutzerErstellt"], [7, "T000007", "Lieferung fehlt", 2, "Offen", 1, "Agent", 0, 0, 3, false])
            .Answer("n.kBenutzer, b.cName AS cBenutzer", ["kNachricht", "kTicket", "cBetreff", "cInhalt", "nRichtung", "dErstellt", "kEmailEingangskanal",
                "kEmailAusgangskanal", "nEingebetteteBilderAnzeigen", "kBenutzer", "cBenutzer", "nHatAnhaenge"], [11, 7, "Lieferung fehlt", "Wo bleibt sie?", 0, Monday, 4, 3, false, 0, null, false])
            .Answer("a.kNachrichtAdresse", ["kNachrichtAdresse", "kNachricht", "cEmail", "nTyp"], [1, 11, "eva@kunde.test", 0]);
        var ticket = (await new TicketService().GetTicketDataForTicketSelectionChangedAsync(new HashSet<TicketKey> { new(7) }, _agent.Key)).Single();
        // Resolved from the module's real container wiring.
        var details = ModuleRegistrationTests.ConfigureModule().Container.GetInstance<SingleTicketSelectedController>();
        await details.InitializeAsync();
        // The history is laid out on WPF's dispatcher, which isn't here: selecting and saving stop there, once the ticket is taken and
        // the note stored and its draft dropped.
        Assert.Throws<TypeLoadException>(() => details.SetSelectedTicket(ticket));
        details.ShowNoteEditor();
        var note = (CreateNoteViewModel)details.ViewModel.CurrentDisplayViewModel;
        // This content marks the note, so the final checks can tell it apart from any draft.
        note.ChangeDocumentData("<p>Rückruf vereinbart</p>");

        await Assert.ThrowsAsync<TypeLoadException>(() => note.SaveCommand.ExecuteAsync(null));
        // A draft sync and a close after the save must not store the saved note's content as a new
        // draft.
        details.SynchronizeDrafts();
        details.Close();

        Assert.Equal("<p>Rückruf vereinbart</p>", _db.Commands("INSERT INTO Ticketsystem.tNotiz (").Single()["@cInhalt"]);
        Assert.DoesNotContain(_db.Commands(DraftService.InsertSql), draft => Equals(draft["@cInhalt"], "<p>Rückruf vereinbart</p>"));
    }

    [Fact]
    public void Switching_between_the_phone_call_editor_and_the_history_tells_bindings_the_editor_visibility()
    {
        var details = ModuleRegistrationTests.ConfigureModule().Container.GetInstance<SingleTicketSelectedController>();
        var changed = new List<string>();
        // Records every property name raised by the view model, in order.
        details.ViewModel.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

        details.ShowTelefonatEditor();
        details.ShowMessages();

        // Showing the editor and returning to the messages each raise this change once, two in
        // all.
        Assert.Equal(2, changed.Count(name => name == nameof(SingleTicketSelectedViewModel.IsTelefonatEditorVisible)));
    }

    [Fact]
    public void First_answer_in_a_new_session_shows_the_stored_draft()
    {
        // Stored answer draft for ticket 7 with a recipient, a subject and outgoing channel 3. The
        // test expects its content and subject in the editor.
        _db.Answer(DraftService.SelectSql, ["kEntwurf", "cInhalt", "cEmpfaenger", "cBetreff", "kEmailAusgangskanal", "nRichtung", "cTelefonnummer"],
            [70, "<p>Sie kommt morgen.</p>", "to:eva@kunde.test", "AW: Lieferung fehlt", 3, 0, null]);
        var user = new TestUserAccountService();
        var attachments = new AttachmentsController(new FilesystemAccessService(), user, new TicketService(), new FakeListView<AttachmentViewModel>(),
            new AttachmentViewModelFactory(), new FakeMessageWindowService(), null);
        // Several dependencies are null. The test only exercises loading the stored draft into the
        // editor.
        var answers = new CreateMessageController(new FilesystemAccessService(), user, new MessageHub(), new FakeDialogWindowService(_ => null), new SignaturenService(),
            new FakeMessageWindowService(), null, null, new TicketService(), null, attachments, new AttachmentViewModelFactory(),
            new EmailAusgangskanalSelectionController(new InMemoryMailboxStore()), new OffeneSendungenSelectionController(new OffeneSendungenService()));
        var received = new TicketdetailsNachricht { Betreff = "Lieferung fehlt", Sendedatum = DateTime.Today };
        answers.SetSelectedTicket(new CreateMessageModel(new TicketKey(7), "T000007", "Lieferung fehlt", received, false,
            new TicketMailadressesModel(false, false, [], null, [received]), null));

        answers.UpdateEditorContentsAndMessageDataWith(new TicketKey(7), null, received, new TicketService(), new FilesystemAccessService(), new AttachmentViewModelFactory(),
            new TicketdetailsNachrichtMitInhalt { Nachricht = received, HtmlContentsVorVorgangserkennung = "<p>Wo bleibt sie?</p>" }, new AnhangWhitelistAggregate());

        Assert.Equal(("<p>Sie kommt morgen.</p>", "AW: Lieferung fehlt"), (answers.ViewModel.HtmlContent, answers.ViewModel.Subject));
    }

    private sealed class FilesystemHash(string path)
    {
        /// <summary>
        /// Hash from a separate instance of the real service, for comparison with what the note
        /// insert stored.
        /// </summary>
        public string Value { get; } = new Core.Domain.Filesystem.FilesystemAccessService().GetFileHash(path);
    }
}
