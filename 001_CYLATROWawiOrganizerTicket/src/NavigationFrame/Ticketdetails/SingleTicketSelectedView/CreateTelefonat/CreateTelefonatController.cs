/*
 * Keeps per-ticket Telefonat drafts in an in-memory collection while the editor is open, and
 * writes them through DraftService when it closes. SetSelectedTicket decides which ticket
 * SynchronizeDraftsFromCurrentViewModelState snapshots the view model into, and which ticket
 * DropCurrentDraft removes. Drafts are looked up in the collection first and then in the store.
 * Merge and delete messages from the hub drop drafts of the affected tickets. On closing, the
 * change set's deletions are applied and its added drafts are saved for the current user, with
 * attachment bytes read from disk first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.Shared;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using CYLATRO.Wawi.UserManagement.Contracts;
using Easy.MessageHub;


namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateTelefonat;

public class CreateTelefonatController : WawiContentControllerBase<CreateTelefonatViewModel>, ITicketItemDisplayController, IDraftableController
{
    #region fields

    /// <summary>
    /// Set by SetSelectedTicket and cleared by SetCurrentSelectedTicketNull. While it is null,
    /// synchronizing and removing the current draft do nothing.
    /// </summary>
    private CreateTelefonatModel _currentSelectedTicket;

    private readonly IUserAccountService _userAccountService;
    private readonly IMessageHub _messageBus;
    /// <summary>
    /// This Guid and the one below are kept only so OnClosing can unsubscribe both handlers from
    /// the hub.
    /// </summary>
    private readonly Guid _ticketsMergedSubscriptionGuid;
    private readonly Guid _ticketsDeletedMessageSubscriptionGuid;
    private readonly TicketService _ticketService;
    private readonly IFilesystemAccessService _filesystemService;
    private readonly IAttachmentsController _fileUploadControlController;
    private readonly AttachmentViewModelFactory _attachmentsFactory;
    /// <summary>
    /// Holds the drafts of every ticket edited in this session, keyed by ticket. Its change set
    /// drives what PersistDrafts deletes and saves.
    /// </summary>
    private readonly ConcurrentDraftCollection<TelefonatDraft> _concurrentDraftCollection = new ConcurrentDraftCollection<TelefonatDraft>();
    private readonly DraftFactory _draftFactory = new DraftFactory();

    #endregion // fields

    #region constructors

    public CreateTelefonatController(
        IUserAccountService userAccountService,
        TicketService ticketService,
        IMessageHub messageBus,
        IFilesystemAccessService filesystemService,
        IAttachmentsController attachmentsListViewController,
        AttachmentViewModelFactory attachmentsFactory,
        SaveCommand saveCommand,
        ResetCommand resetCommand)
    {
        _userAccountService = userAccountService;
        _ticketService = ticketService;
        _messageBus = messageBus;
        _filesystemService = filesystemService;

        // The subscriptions start in the constructor, so drafts of merged or deleted tickets are
        // dropped even before the editor is initialized.
        _ticketsMergedSubscriptionGuid = _messageBus.Subscribe<TicketsMergedMessage>(OnTicketsMerged);
        _ticketsDeletedMessageSubscriptionGuid = _messageBus.Subscribe<TicketsDeletedMessage>(OnTicketsDeleted);

        _fileUploadControlController = attachmentsListViewController;
        _attachmentsFactory = attachmentsFactory;
        // The view model shares the attachments controller's view model, so attachment changes in
        // that control are what drafts and resets see.
        ViewModel = new CreateTelefonatViewModel(_fileUploadControlController.ViewModel, saveCommand, resetCommand);
    }

    #endregion constructors

    #region methods

    /// <summary>
    /// Deletions are sent before additions. Only the change set's DeletedItems and AddedItems reach
    /// DraftService, and the added drafts are saved under the current user's BenutzerKey.
    /// </summary>
    public void PersistDrafts()
    {
        IChangeSet<TelefonatDraft> changeSet = _concurrentDraftCollection.GetChangeSet();
        DraftService.DeleteTelefonatDrafts(changeSet.DeletedItems.ToList());

        var addedDrafts = changeSet.AddedItems.ToList();
        // This fills in file bytes from each attachment's path before saving. A failing file read
        // throws out of PersistDrafts before anything is saved.
        EnrichAttachmentContents(addedDrafts);
        DraftService.SaveTelefonatDrafts(addedDrafts, _userAccountService.CurrentUser.BenutzerKey);
    }

    private void EnrichAttachmentContents(List<TelefonatDraft> drafts)
    {
        foreach (var draft in drafts)
        {
            foreach (var draftAttachment in draft.Attachments)
            {
                // Reads the whole file into memory for every attachment of every added draft, so
                // large attachments cost their full size here.
                var fileContents = _filesystemService.ReadAllBytesFromFile(draftAttachment.Attachment.File.Path);
                draftAttachment.Attachment.File.AttachFileContents(fileContents);
            }
        }
    }

    /// <summary>
    /// When a draft exists, it is shown through TelefonatDraftApplier. Otherwise the editor is
    /// emptied, so no text from the previous ticket stays visible.
    /// </summary>
    private void UpdateEditorContentsWith(TicketKey ticketKey, AttachmentViewModelFactory attachmentsFactory)
    {
        var draft = GetDraftForTicket(ticketKey);

        if (draft is not null)
        {
            TelefonatDraftApplier.ApplyTo(_ticketService, _filesystemService, draft, ViewModel, attachmentsFactory);
        }
        else
        {
            ResetViewModel();
        }
    }

    /// <summary>
    /// Checks the in-memory collection first, then the store. A draft loaded from the store is
    /// added through AppendDraftsUntracked, so later calls can find it in the collection. Returns
    /// null when neither source has a draft.
    /// </summary>
    private TelefonatDraft GetDraftForTicket(TicketKey ticketKey)
    {
        if (_concurrentDraftCollection.TryGetDraft(ticketKey, out var ticket))
        {
            return ticket;
        }

        var draft = GetTelefonatDraftFromStore(ticketKey);
        if (draft is not null)
        {
            _concurrentDraftCollection.AppendDraftsUntracked(draft.Yield());
        }

        return draft;
    }

    private TelefonatDraft GetTelefonatDraftFromStore(TicketKey ticketKey)
    {
        return DraftService.LoadTelefonatDraft(ticketKey, _userAccountService.CurrentUser.BenutzerKey);
    }

    private void OnTicketsMerged(TicketsMergedMessage obj)
    {
        // The destination ticket's draft is removed as well as the drafts of every source ticket.
        _concurrentDraftCollection.RemoveDraftsWithTicketKeys(obj.TicketsToMerge.Concat(new[] { obj.DestinationTicket }));
    }

    private void OnTicketsDeleted(TicketsDeletedMessage obj)
    {
        // Deleted tickets arrive with a raw TicketKey value, which is wrapped in a TicketKey to
        // match the collection's keys.
        _concurrentDraftCollection.RemoveDraftsWithTicketKeys(obj.DeletedTickets.Select(x => new TicketKey(x.TicketKey)));
    }

    /// <summary>
    /// Empties the HTML document, the Telefonnummer and the attachments, then clears validation
    /// errors. SelectedDirection is left unchanged.
    /// </summary>
    internal void ResetViewModel()
    {
        ViewModel.ChangeDocumentData(string.Empty);
        ViewModel.Telefonnummer = string.Empty;
        ViewModel.FileUploadControlViewModel.ClearAttachments();
        ResetValidation();
    }

    private void ResetValidation()
    {
        ViewModel.ClearError();
    }

    #endregion methods

    protected override async Task OnInitializeAsync()
    {
        // The attachments controller is initialized before the base controller.
        await _fileUploadControlController.InitializeAsync();
        await base.OnInitializeAsync();
    }

    internal void SetSelectedTicket(CreateTelefonatModel ticket)
    {
        _currentSelectedTicket = ticket;
    }

    internal void SetCurrentSelectedTicketNull()
    {
        _currentSelectedTicket = null;
    }

    /// <summary>
    /// The finally block ensures both hub subscriptions are removed and base.OnClosing runs even if
    /// PersistDrafts throws, for example on a file read error.
    /// </summary>
    protected override void OnClosing()
    {
        try
        {
            PersistDrafts();
        }
        finally
        {
            _messageBus.Unsubscribe(_ticketsMergedSubscriptionGuid);
            _messageBus.Unsubscribe(_ticketsDeletedMessageSubscriptionGuid);
            base.OnClosing();
        }
    }

    internal CYLATRO.Mvvm.Validation.ValidationResult ValidateViewModel()
    {
        // Full completeness runs every rule added in the view model's constructor:
        // ContentValidationRule for HtmlContent and TelefonnummerValidationRule for Telefonnummer.
        return ViewModel.Validator.ValidateObject(ViewModel, CYLATRO.Mvvm.Validation.ValidationCompleteness.Full);
    }

    private void RemoveDraftForCurrentTicket()
    {
        if (_currentSelectedTicket is not null)
        {
            _concurrentDraftCollection.RemoveDraftsWithTicketKey(_currentSelectedTicket.Key);
        }
    }

    #region ITicketItemDisplayController

    CYLATRO.Mvvm.Validation.ValidationResult ITicketItemDisplayController.ValidateViewModel()
    {
        return ValidateViewModel();
    }

    #endregion // ITicketItemDisplayController

    #region IDraftableController

    /// <summary>
    /// Builds a draft from the current view model state for the selected ticket and adds it to the
    /// collection, or updates it there. This does nothing when no ticket is selected.
    /// </summary>
    public void SynchronizeDraftsFromCurrentViewModelState()
    {
        if (_currentSelectedTicket is not null)
        {
            var draft = _draftFactory.CreateTelefonatDraft(_currentSelectedTicket, ViewModel, _userAccountService, new DraftAttachmentFactory());
            _concurrentDraftCollection.AddOrUpdateDraft(draft);
        }
    }

    /// <summary>
    /// Removes the selected ticket's draft first, then resets the editor. The view is emptied even
    /// when no ticket is selected.
    /// </summary>
    public void DropCurrentDraft()
    {
        RemoveDraftForCurrentTicket();
        ResetViewModel();
    }

    #endregion // IDraftableController
}
