/*
 * Drives the view for adding a phone call to a selected ticket and keeps the typed state as drafts
 * in a concurrent collection. The view model is built around the attachments controller's own view
 * model. Merge and delete messages from the bus remove the drafts of the affected tickets.
 * SynchronizeDraftsFromCurrentViewModelState turns the view's state into a draft for the currently
 * set ticket. PersistDrafts writes the collection's change set through DraftService. Closing
 * persists first and then unsubscribes, even if persisting throws.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateTelefonat;

using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.Shared;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands;
using CYLATRO.Wawi.UserManagement.Contracts;

/// <summary>
/// Controller für die Ansicht, in der ein Telefonat zu Tickets hinzugefügt werden kann.
/// </summary>
public sealed class CreateTelefonatController
    : WawiContentControllerBase<CreateTelefonatViewModel>,
        ITicketItemDisplayController,
        IDraftableController
{
    /// <summary>
    /// Holds the drafts between persists. PersistDrafts reads from it only the change set of added
    /// and deleted items.
    /// </summary>
    private readonly ConcurrentDraftCollection<TelefonatDraft> _concurrentDraftCollection = new();

    private readonly DraftFactory _draftFactory = new();

    private readonly IMessageHub _messageBus;

    /// <summary>
    /// Subscription ids are kept so that OnClosing can unsubscribe both handlers from the bus.
    /// </summary>
    private readonly Guid _ticketsMergedSubscriptionGuid;

    /// <summary>
    /// Null when no ticket is set. Synchronizing and removing drafts then return without doing
    /// anything.
    /// </summary>
    private CreateTelefonatModel? _currentSelectedTicket;

    private readonly IUserAccountService _userAccountService;
    private readonly Guid _ticketsDeletedMessageSubscriptionGuid;

    private readonly IFilesystemAccessService _filesystemService;

    private readonly IAttachmentsController _fileUploadControlController;

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="CreateTelefonatController"/> Klasse.
    /// </summary>
    /// <param name="userAccountService">Der <see cref="IUserAccountService"/>.</param>
    /// <param name="messageBus">Der <see cref="IMessageHub"/>.</param>
    /// <param name="filesystemService">Der <see cref="IFilesystemAccessService"/>.</param>
    /// <param name="attachmentsListViewController">Der <see cref="IAttachmentsController"/>.</param>
    /// <param name="saveCommand">Der <see cref="SaveCommand"/>.</param>
    /// <param name="resetCommand">Der <see cref="ResetCommand"/>.</param>
    public CreateTelefonatController(
        IUserAccountService userAccountService,
        IMessageHub messageBus,
        IFilesystemAccessService filesystemService,
        IAttachmentsController attachmentsListViewController,
        SaveCommand saveCommand,
        ResetCommand resetCommand)
    {
        _userAccountService = userAccountService;
        _messageBus = messageBus;
        _filesystemService = filesystemService;
        _ticketsMergedSubscriptionGuid = _messageBus.Subscribe<TicketsMergedMessage>(OnTicketsMerged);
        _ticketsDeletedMessageSubscriptionGuid= _messageBus.Subscribe<TicketsDeletedMessage>(OnTicketsDeleted);
        _fileUploadControlController = attachmentsListViewController;
        // The view model shares the attachments controller's view model, so attachments added
        // through that controller end up in the drafts built from this view.
        this.ViewModel = new(_fileUploadControlController.ViewModel, saveCommand, resetCommand);
    }

    /// <inheritdoc />
    public void PersistDrafts()
    {
        // Deleted drafts are removed through DraftService before the added ones are saved.
        var changeSet = _concurrentDraftCollection.GetChangeSet();

        DraftService.DeleteTelefonatDrafts(changeSet.DeletedItems.ToList());

        var addedItems = changeSet.AddedItems.ToList();

        // Added drafts carry only file paths for their attachments, so the bytes are read from
        // disk and attached before saving.
        this.EnrichAttachmentContents(addedItems);

        // Drafts are saved under the key of the user who is currently signed in.
        DraftService.SaveTelefonatDrafts(addedItems, _userAccountService.CurrentUser.BenutzerKey);
    }

    private void EnrichAttachmentContents(List<TelefonatDraft> drafts)
    {
        foreach (var draft in drafts)
        {
            foreach (var draftAttachment in draft.Attachments)
            {
                var fileContents = this._filesystemService.ReadAllBytesFromFile(draftAttachment.Attachment.File.Path);
                draftAttachment.Attachment.File.AttachFileContents(fileContents);
            }
        }
    }

    private void OnTicketsMerged(TicketsMergedMessage obj)
    {
        // The destination ticket is added to the merged tickets, so drafts for it are dropped as
        // well as drafts for every source ticket.
        _concurrentDraftCollection.RemoveDraftsWithTicketKeys(obj.TicketsToMerge.Concat([obj.DestinationTicket]));
    }

    private void OnTicketsDeleted(TicketsDeletedMessage obj)
    {
        // Deleted tickets arrive with raw keys, which are wrapped in TicketKey to match the
        // collection's lookup.
        _concurrentDraftCollection.RemoveDraftsWithTicketKeys(
            obj.DeletedTickets
                .Select(x => new TicketKey(x.TicketKey)));
    }

    internal void ResetViewModel()
    {
        this.ViewModel.ChangeDocumentData(string.Empty);
        this.ViewModel.Telefonnummer = string.Empty;
        this.ViewModel.FileUploadControlViewModel.ClearAttachments();
        // The error state is cleared only after text, phone number and attachments have been
        // emptied.
        ResetValidation();
    }

    private void ResetValidation()
    {
        this.ViewModel.ClearError();
    }

    /// <inheritdoc/>
    protected override async Task OnInitializeAsync()
    {
        // The attachments controller is initialized before the base initialization runs.
        await _fileUploadControlController.InitializeAsync().ConfigureAwait(true);

        await base.OnInitializeAsync().ConfigureAwait(true);
    }

    internal void SetSelectedTicket(CreateTelefonatModel ticket)
    {
        _currentSelectedTicket = ticket;
    }

    internal void SetCurrentSelectedTicketNull()
    {
        this._currentSelectedTicket = null;
    }

    /// <inheritdoc />
    protected override void OnClosing()
    {
        // The finally block unsubscribes from the bus and closes the base even if saving the
        // drafts throws.
        try
        {
            this.PersistDrafts();
        }
        finally
        {
            _messageBus.Unsubscribe(_ticketsMergedSubscriptionGuid);
            _messageBus.Unsubscribe(_ticketsDeletedMessageSubscriptionGuid);

            base.OnClosing();
        }
    }

    internal ValidationResult ValidateViewModel()
    {
        // Runs every rule added in the view model's constructor, which covers content and phone
        // number, against the current view model.
        return this.ViewModel.Validator.ValidateObject(this.ViewModel);
    }

    private void RemoveDraftForCurrentTicket()
    {
        if (this._currentSelectedTicket is not { } currentTicket)
        {
            return;
        }

        // Every draft stored for the ticket's key is removed, not only the latest one.
        _concurrentDraftCollection.RemoveDraftsWithTicketKey(currentTicket.Key);
    }

    /// <inheritdoc />
    public void SynchronizeDraftsFromCurrentViewModelState()
    {
        if (this._currentSelectedTicket is not { } currentTicket)
        {
            return;
        }

        // Raises TextCommitRequested. The view then moves focus off the rich text editor if it
        // holds it, so that typed text reaches HtmlContent before the draft reads it.
        this.ViewModel.RequestTextCommit();

        // A new draft object is built each time. AddOrUpdateDraft decides whether it replaces an
        // existing entry for the ticket.
        var draft = _draftFactory.CreateTelefonatDraft(currentTicket, this.ViewModel, _userAccountService, new DraftAttachmentFactory());

        _concurrentDraftCollection.AddOrUpdateDraft(draft);
    }

    /// <inheritdoc />
    public void DropCurrentDraft()
    {
        // Removes the stored draft first and then empties the view, so no draft for the ticket
        // remains after dropping.
        RemoveDraftForCurrentTicket();
        ResetViewModel();
    }

    /// <summary>
    /// Explicit interface implementation that forwards to the internal ValidateViewModel.
    /// </summary>
    ValidationResult ITicketItemDisplayController.ValidateViewModel() => this.ValidateViewModel();
}
