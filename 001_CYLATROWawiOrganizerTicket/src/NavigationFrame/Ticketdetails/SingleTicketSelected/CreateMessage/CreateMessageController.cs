/*
 * Runs the reply editor for the selected ticket: it keeps one message draft per ticket in memory,
 * fills the editor from a draft or from the newest incoming message plus a signature, and writes
 * draft changes through DraftService. SetSelectedTicket must come before loading content, because
 * response channels, header, signature choice and draft lookup all read _currentSelectedTicket.
 * Message bus handlers drop drafts of merged or deleted tickets and refresh the outbound channel
 * selection after mailbox settings are saved. The view model is built from the view models of
 * several child controllers, which OnInitializeAsync starts together.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage
{
    using CYLATRO.Wawi.Contracts.Windows;
    using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;
    using DevExpress.XtraRichEdit.API.Native;
    using Easy.MessageHub;
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Data.Contracts.Keys.Ticketsystem;
    using CYLATRO.Shared.ChangeTracking;
    using CYLATRO.Shared.Extensions;
    using CYLATRO.Wawi.Contracts.Windows.Dialog;
    using CYLATRO.Wawi.Contracts.Windows.MessageBox;
    using CYLATRO.Mvvm.DataSource;
    using CYLATRO.Mvvm.Validation;
    using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.Shared;
    using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails;
    using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;
    using CYLATRO.Wawi.Organizer.Ticket.Properties;
    using CYLATRO.Wawi.Organizer.Ticket.Shared;
    using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
    using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
    using CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using CYLATRO.Wawi.UserManagement.Contracts;

    public class CreateMessageController
        : WawiContentControllerBase<CreateMessageViewModel>,
          ITicketItemDisplayController,
          IDraftableController,
          ICanOpenVorgangController
    {
        /// <summary>
        /// Holds the in-memory drafts keyed by ticket; PersistDrafts reads its change set, and
        /// drafts loaded from storage enter through AppendDraftsUntracked rather than
        /// AddOrUpdateDraft.
        /// </summary>
        private readonly ConcurrentDraftCollection<MessageDraft> _concurrentDraftCollection
          = new ConcurrentDraftCollection<MessageDraft>();

        /// <summary>
        /// Filled by GetAvailableResponseChannels, which yields nothing while no ticket is
        /// selected, so it has to be refreshed after SetSelectedTicket.
        /// </summary>
        private readonly ObservableDataSource<ResponseChannelViewModel> _availableResponseChannelsDatasource;
        private readonly IUserAccountService _userAccountService;
        private readonly IMessageHub _messageBus;
        private readonly DraftFactory _draftFactory = new DraftFactory();
        private readonly ISignaturenService _signaturenService;
        /// <summary>
        /// Tokens returned by each Subscribe call in the constructor.
        /// </summary>
        private readonly List<Guid> _messageBusSubscriptions = new List<Guid>();
        /// <summary>
        /// Tickets whose stored draft has already been requested from TicketService, so the storage
        /// lookup runs at most once per ticket for this controller.
        /// </summary>
        private readonly List<TicketKey> _loadedDrafts = new List<TicketKey>();
        private readonly PredefinedAnswersButtonController _predefinedAnswersButtonController;
        private readonly ObservableDataSource<UserSignature> _userSignatures;
        private readonly IAttachmentsController _fileUploadControlController;
        private readonly IMessageWindowService _messageWindowService;
        private readonly IVorgangsDispatcher _vorgangsDispatcher;
        private readonly TicketService _ticketService;
        private readonly IFilesystemAccessService _filesystemAccessService;
        private readonly AttachmentViewModelFactory _attachmentsFactory;
        private readonly EmailAusgangskanalSelectionController _emailAusgangskanalSelectionController;
        /// <summary>
        /// Null when no ticket is selected; RemoveDraftForCurrentTicket and DropCurrentDraft read
        /// its Key without a check and so require a selected ticket.
        /// </summary>
        private CreateMessageModel _currentSelectedTicket;
        private readonly CreateMessage.OffeneSendungen.OffeneSendungenSelectionController _offeneSendungenSelectionController;

        internal CreateMessageController(
            IFilesystemAccessService filesystemAccessService,
            IUserAccountService userAccountService,
            IMessageHub messageBus,
            IDialogWindowService dialogWindowService,
            ISignaturenService signaturenService,
            IMessageWindowService messageWindowService,
            SaveCommand saveCommand,
            CancelMessageCommand cancelMessageCommand,
            TicketService ticketService,
            IVorgangsDispatcher vorgangsDispatcher,
            IAttachmentsController attachmentsListViewController,
            AttachmentViewModelFactory attachmentsFactory,
            EmailAusgangskanalSelectionController emailAusgangskanalSelectionController,
            CreateMessage.OffeneSendungen.OffeneSendungenSelectionController offeneSendungenSelectionController)
        {
            this._filesystemAccessService = filesystemAccessService;
            this._userAccountService = userAccountService;
            this._messageBus = messageBus;
            this._signaturenService = signaturenService;
            this._messageWindowService = messageWindowService;
            this._ticketService = ticketService;
            this._vorgangsDispatcher = vorgangsDispatcher;
            // Both data sources take a loader delegate that they call to obtain their items; the
            // signature source only ever asks for the current user.
            this._userSignatures = new ObservableDataSource<UserSignature>(this.GetUserSignatures);
            this._availableResponseChannelsDatasource = new ObservableDataSource<ResponseChannelViewModel>(this.GetAvailableResponseChannels);
            this._fileUploadControlController = attachmentsListViewController;
            this._attachmentsFactory = attachmentsFactory;
            _emailAusgangskanalSelectionController = emailAusgangskanalSelectionController;
            _offeneSendungenSelectionController = offeneSendungenSelectionController;

            // Subscriptions are made in the constructor, so the handlers receive messages as soon
            // as the controller exists.
            _messageBusSubscriptions.Add(_messageBus.Subscribe<TicketsMergedMessage>(OnTicketsMerged));
            _messageBusSubscriptions.Add(_messageBus.Subscribe<TicketsDeletedMessage>(OnTicketsDeleted));
            // The async lambda resumes on the captured context because of ConfigureAwait(true), so
            // the channel selection refresh continues there.
            _messageBusSubscriptions.Add(_messageBus.Subscribe<PostfachverwaltungGespeichertMessage>(async m =>
                await HandlePostfachverwaltungGespeichertAsync().ConfigureAwait(true)));

            CreateMessageViewCommands viewCommandsSupporter = new CreateMessageViewCommands(saveCommand, cancelMessageCommand);
            this._predefinedAnswersButtonController = new PredefinedAnswersButtonController(userAccountService, dialogWindowService, messageWindowService);
            // The hyperlink command receives this controller, so clicked links in the editor come
            // back to Open.
            this.ViewModel = new CreateMessageViewModel(
                _availableResponseChannelsDatasource,
                this._fileUploadControlController.ViewModel,
                viewCommandsSupporter,
                this._predefinedAnswersButtonController.ViewModel,
                new TicketMessageHyperlinkClickedCommand(this),
                _emailAusgangskanalSelectionController.ViewModel,
                _offeneSendungenSelectionController.ViewModel);
        }

        public void ResetViewModel()
        {
            // Empties the editor text but passes the current trust and image flags through
            // unchanged.
            this.ViewModel.ChangeDocumentData(string.Empty, this.ViewModel.IsTrustedAbsender, this.ViewModel.AllowAllImages);

            this.ViewModel.SelectedResponseChannel = null;
            this.ViewModel.SelectedCopyChannels.Clear();
            this.ViewModel.SelectedBlindCopyChannels.Clear();

            this._fileUploadControlController.ClearAttachments();
            // Validation runs after everything is cleared, so the reported errors match the empty
            // form.
            this.ViewModel.Validate();
        }

        public void LoadMessageContentIntoViewModel(TicketdetailsNachrichtMitInhalt contents)
        {
            // Without a selected ticket, only the attachments and errors below are cleared and the
            // editor keeps its content.
            if (this._currentSelectedTicket != null)
            {
                // The finder picks from the channel data source as last refreshed;
                // UpdateEditorContentsAndMessageDataWith refreshes it before calling here.
                PreSelectedResponseChannelFinder preSelectedResponseChannelFinder
                    = new PreSelectedResponseChannelFinder(this._availableResponseChannelsDatasource);
                this.ViewModel.SelectedResponseChannel = preSelectedResponseChannelFinder.GetMostProbableResponseChannelFrom(this._currentSelectedTicket);
                this.ViewModel.Header = string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.Ticketdetails_Antworten_Header,
                    this._currentSelectedTicket.UniqueId);
                this.ViewModel.Subject = this._currentSelectedTicket.Betreff;

                // A ticket the user created gets the signature flagged for the standard outbox;
                // any other ticket gets the signature whose PostfachKey equals the ticket's
                // outbound channel key. SingleOrDefault yields null when no signature matches and
                // throws when more than one does.
                UserSignature relevantSignaturFuerReplyTousendung = this._currentSelectedTicket.VomBenutzerErstellt
                    ? this._userSignatures.SingleOrDefault(x => x.SignaturDesStandardPostausgangs)
                    : this._userSignatures.SingleOrDefault(x => x.PostfachKey == this._currentSelectedTicket.AusgangskanalKey);

                // The reply HTML is built from the incoming message contents, the created-by-user
                // flag and the chosen signature, which may be null.
                string htmlMessage = HtmlMessageBuilder.BuildHtmlMessageFor(
                    contents,
                    this._currentSelectedTicket.VomBenutzerErstellt,
                    relevantSignaturFuerReplyTousendung);
                this.ViewModel.ChangeDocumentData(htmlMessage, this.ViewModel.IsTrustedAbsender, this.ViewModel.AllowAllImages);

                // Tickets without an outbound channel key fall back to the default channel;
                // otherwise the ticket's own channel is preselected.
                if (_currentSelectedTicket.AusgangskanalKey == null)
                {
                    _emailAusgangskanalSelectionController.SelectDefault();
                }
                else
                {
                    _emailAusgangskanalSelectionController.SelectAusgangskanal(_currentSelectedTicket.AusgangskanalKey);
                }
            }

            // Attachments are cleared whether or not a ticket is selected, so a freshly built
            // reply never carries attachments.
            this._fileUploadControlController.ClearAttachments();
            this.ViewModel.ClearError();
        }

        public void PersistDrafts()
        {
            // Deletions are written before additions, and only added items from the change set are
            // saved.
            IChangeSet<MessageDraft> drafts = this._concurrentDraftCollection.GetChangeSet();

            DraftService.DeleteMessageDrafts(drafts.DeletedItems.ToList());

            var itemsToSave = drafts.AddedItems.ToList();
            // The file bytes of every draft attachment are loaded just before saving, so the saved
            // drafts carry contents rather than only paths.
            this.EnrichAttachmentContents(itemsToSave);

            // Drafts are stored under the key of the currently logged-in user.
            DraftService.SaveMessageDrafts(itemsToSave, this._userAccountService.CurrentUser.BenutzerKey);
        }

        public void SynchronizeDraftsFromCurrentViewModelState()
        {
            if (_currentSelectedTicket != null)
            {
                ViewModel.RequestTextCommit(); //damit der aktuellste Text beim Draft ankommt

                // The draft captures the ticket, the committed editor state and the current user;
                // it is placed in the collection so later TryGetDraft calls for this ticket find
                // it.
                MessageDraft draft = _draftFactory.CreateDraftFromMessage(this._currentSelectedTicket, this.ViewModel, this._userAccountService, new DraftAttachmentFactory());
                this._concurrentDraftCollection.AddOrUpdateDraft(draft);
            }
        }

        /// <summary>
        /// For each attachment of each draft, reads the whole file at its path and attaches the
        /// bytes to that attachment's file.
        /// </summary>
        private void EnrichAttachmentContents(List<MessageDraft> drafts)
        {
            foreach (MessageDraft draft in drafts)
            {
                foreach (MessageDraftAttachment attachment in draft.Attachments)
                {
                    var contents = this._filesystemAccessService.ReadAllBytesFromFile(attachment.Attachment.File.Path);
                    attachment.Attachment.File.AttachFileContents(contents);
                }
            }
        }

        /// <summary>
        /// Chooses the editor source in a fixed order: an in-memory draft for the ticket, then a
        /// stored draft, then a fresh reply to the message. Example: a ticket edited earlier in
        /// this session restores its draft at the first branch; a ticket opened for the first time
        /// asks TicketService once and restores whatever draft comes back.
        /// </summary>
        internal void UpdateEditorContentsAndMessageDataWith(TicketKey ticketKey, KundeKey kundeKey, TicketdetailsNachricht message,
            TicketService ticketService, IFilesystemAccessService filesystemAccessService, AttachmentViewModelFactory factory, TicketdetailsNachrichtMitInhalt contents, IAnhangWhitelistAggregate anhangWhitelistAggregate)
        {
            // Open shipments for the customer are refreshed on every path, draft or not.
            this._offeneSendungenSelectionController.RefreshData(kundeKey);

            if (this._concurrentDraftCollection.TryGetDraft(ticketKey, out MessageDraft draft))
            {
                MessageDraftApplier.RestoreDraft(ticketService, filesystemAccessService, draft, this.ViewModel, factory);
            }
            else
            {
                MessageContentData messageData = GetDraftAndMessageDataForTicket(ticketKey, message, contents, anhangWhitelistAggregate);

                // The response channels are refreshed only on this path; restoring an in-memory
                // draft above leaves the data source as it was.
                _availableResponseChannelsDatasource.RefreshData();

                if (messageData.Draft != null)
                {
                    MessageDraftApplier.RestoreDraft(ticketService, filesystemAccessService, messageData.Draft, this.ViewModel, factory);
                }
                else
                {
                    // With no draft, the newest incoming message becomes the quoted content of a
                    // new reply.
                    LoadMessageContentIntoViewModel(messageData.Nachricht);
                }
            }
        }

        private MessageContentData GetDraftAndMessageDataForTicket(TicketKey ticketKey,
            TicketdetailsNachricht nachricht,
            TicketdetailsNachrichtMitInhalt contents,
            IAnhangWhitelistAggregate anhangWhitelistAggregate)
        {
            // Gives three outcomes: an already-loaded ticket that still has an in-memory draft, a
            // ticket loaded for the first time, or an already-loaded ticket whose draft is gone.
            if (_loadedDrafts.Contains(ticketKey))
            {
                if (_concurrentDraftCollection.TryGetDraft(ticketKey, out MessageDraft existingDraft))
                {
                    return new MessageContentData(existingDraft, contents);
                }
            }
            else
            {
                var messageDataTuple = TicketService.LoadMessageDraftAndMessageContent(
                    ticketKey,
                    nachricht,
                    _userAccountService.CurrentUser,
                    contents,
                    anhangWhitelistAggregate);
                // The ticket is marked as loaded even when storage returned no draft, so it is not
                // queried again.
                this._loadedDrafts.Add(ticketKey);
                
                if (messageDataTuple.Draft != null)
                {
                    // The stored draft is wrapped into a one-item sequence and added to the
                    // collection, so later lookups for this ticket find it in memory.
                    _concurrentDraftCollection.AppendDraftsUntracked(messageDataTuple.Draft.Yield());
                }
                return messageDataTuple;
            }
            // Reached when the ticket was loaded before but its draft was removed, for example by
            // a merge, a delete or DropCurrentDraft; the editor then gets a fresh reply instead of
            // a reload from storage.
            return new MessageContentData(null, contents);
        }
        
        private void OnTicketsMerged(TicketsMergedMessage obj)
        {
            // Drafts of the merged tickets and of the destination ticket are all discarded.
            _concurrentDraftCollection.RemoveDraftsWithTicketKeys(obj.TicketsToMerge.Concat(new []{obj.DestinationTicket}));
        }
        
        private void OnTicketsDeleted(TicketsDeletedMessage obj)
        {
            // Deleted tickets carry raw keys, which are wrapped in TicketKey before matching
            // drafts.
            _concurrentDraftCollection.RemoveDraftsWithTicketKeys(obj.DeletedTickets.Select(x => new TicketKey(x.TicketKey)));
        }
        
        private async Task HandlePostfachverwaltungGespeichertAsync()
        {
            await this._emailAusgangskanalSelectionController.RefreshAsync().ConfigureAwait(true);
        }

        internal void SetVorgaenge(ICollection<ZugeordneterVorgang> vorgaenge, IReadOnlyCollection<InteressanterVorgang> interessanteVorgaenge)
        {
            this._fileUploadControlController.SetVorgaenge(vorgaenge, interessanteVorgaenge);
        }

        private IList<UserSignature> GetUserSignatures()
        {
            return this._signaturenService.GetByUsers(new List<BenutzerKey> {this._userAccountService.CurrentUser.BenutzerKey});
        }

        protected override Task OnInitializeAsync()
        {
            // All tasks are started before any is awaited, so the refreshes and child
            // initializations run concurrently; the combined task faults if any of them fails.
            Task dataSourceRefresh = this._availableResponseChannelsDatasource.RefreshDataAsync();
            Task baseCall = base.OnInitializeAsync();

            Task predefinedAnswersButtonInit = this._predefinedAnswersButtonController.InitializeAsync();
            Task userSignaturesReload = this._userSignatures.RefreshDataAsync();
            Task fileUploadControlInit = this._fileUploadControlController.InitializeAsync();
            Task ausgangskanalSelectionInit = _emailAusgangskanalSelectionController.InitializeAsync();

            return Task.WhenAll(dataSourceRefresh, baseCall, predefinedAnswersButtonInit, userSignaturesReload, fileUploadControlInit, ausgangskanalSelectionInit);
        }

        private IEnumerable<ResponseChannelViewModel> GetAvailableResponseChannels()
        {
            if (_currentSelectedTicket == null)
            {
                return Enumerable.Empty<ResponseChannelViewModel>();
            }

            TicketMailadressesDataSource dataSource;

            // The response channels come from the ticket's mail addresses, extended with the
            // draft's data when an in-memory draft exists for the ticket.
            TicketMailadressesModel ticketMailadresses = this._currentSelectedTicket.MailAdressesModel;
            if (_concurrentDraftCollection.TryGetDraft(_currentSelectedTicket.Key, out MessageDraft draft))
            {
                dataSource = new TicketMailadressesDataSource(ticketMailadresses, draft);
            }
            else
            {
                dataSource = new TicketMailadressesDataSource(ticketMailadresses);
            }

            dataSource.RefreshData();

            return dataSource.DataSource;
        }

        internal void SetSelectedTicket(CreateMessageModel ticket)
        {
            this._currentSelectedTicket = ticket;
            // The validation rules are rebuilt with the ticket's UniqueId whenever the selection
            // changes.
            this.ViewModel.UpdateValidationRules(ticket.UniqueId);
        }

        internal void SetCurrentSelectedTicketNull()
        {
            // Only clears the selection; the editor content and the drafts are left untouched.
            this._currentSelectedTicket = null;
        }

        internal async Task ForceRefreshSignaturenAsync(TicketdetailsNachrichtMitInhalt contents, IAnhangWhitelistAggregate anhangWhitelistAggregate)
        {
            // Contents are required even when no ticket is selected and the editor is not updated.
            CodeGuard.ArgumentNotNull(contents, nameof(contents));

            // ConfigureAwait(true) keeps the following editor update on the captured context.
            await this._userSignatures.RefreshDataAsync().ConfigureAwait(true);
            if (_currentSelectedTicket != null)
            {
                // Rebuilds the editor so the reloaded signatures take effect; when an in-memory
                // draft exists for the ticket, that draft is restored instead and the new
                // signature does not show.
                this.UpdateEditorContentsAndMessageDataWith(this._currentSelectedTicket.Key, this._currentSelectedTicket.KundeKey,
                    this._currentSelectedTicket.NeuesteEingehendeNachricht, this._ticketService, this._filesystemAccessService, this._attachmentsFactory, contents,
                    anhangWhitelistAggregate);
            }
        }

        /// <summary>
        /// Reloads the signatures without touching the editor content.
        /// </summary>
        internal async Task ForceRefreshSignaturenAsync()
        {
            await this._userSignatures.RefreshDataAsync().ConfigureAwait(true);
        }

        internal void RemoveDraftForCurrentTicket()
        {
            this._concurrentDraftCollection.RemoveDraftsWithTicketKey(this._currentSelectedTicket.Key);
        }

        /// <summary>
        /// Returns false only when the user cancels the image question; in every other case the
        /// editor is updated as needed and true is returned.
        /// </summary>
        internal bool ConfirmOnPreventableImages(Message relevanteNachricht)
        {
            // A message already flagged to show embedded images gets all images allowed without
            // asking.
            if (relevanteNachricht.EingebetteteBilderAnzeigen)
            {
                this.ViewModel.ChangeDocumentData(this.ViewModel.HtmlContent, this.ViewModel.IsTrustedAbsender, true);
            }
            else if (relevanteNachricht.HasRemoteImagesInContent())
            {
                // No is the default answer, and the auto-hide key lets a remembered answer stand
                // in for showing the dialog again.
                var res = _messageWindowService.ShowMessage(
                    Resources.TicketBeantworten_Abfrage_EingebetteteBilderAnzeigen_Text,
                    Resources.TicketBeantworten_Abfrage_EingebetteteBilderAnzeigen_Titel,
                    MessageBoxButton.YesNoCancel,
                    MessageBoxIcon.Question,
                    DialogResult.No,
                    MessageBoxAutoHideMode.Use,
                    new MessageBoxAutoHideKey("TicketBeantworten_EingebetetteBilderAnzeigen"));

                if (res == DialogResult.Cancel)
                {
                    return false;
                }

                // Yes allows all remote images and No blocks them; either way the HTML content and
                // trust flag stay as they are.
                var allowAllRemoteImages = res == DialogResult.Yes;
                this.ViewModel.ChangeDocumentData(this.ViewModel.HtmlContent, this.ViewModel.IsTrustedAbsender,
                    allowAllRemoteImages);
            }

            return true;
        }

        internal void RefreshAusgangskanaeleCombobox()
        {
            this._emailAusgangskanalSelectionController.RefreshAusgangskanaele();
        }

        public void Open(Hyperlink parameterHyperlink)
        {
            // Ticket system links open the matching Vorgang inside the application; any other link
            // is started only after the user confirms the warning.
            if (MailContentParser.IsTicketsystemHyperlink(parameterHyperlink.NavigateUri))
            {
                VorgangsDefintion vorgangsDefinition = MailContentParser.GetVorgangsDefinitionFromLink(parameterHyperlink.NavigateUri);
                this._vorgangsDispatcher.OpenVorgang(vorgangsDefinition);
            }
            else
            {
                DialogResult dialogResult = this._messageWindowService.ShowMessage(
                    string.Format(CultureInfo.CurrentCulture, Resources.Ticketdetails_Nachrichtinhalt_KlickAufLink_Messagebox_Text, parameterHyperlink.NavigateUri),
                    Resources.Ticketdetails_Nachrichtinhalt_KlickAufLink_Messagebox_Titel, MessageBoxButton.YesNo, MessageBoxIcon.Warning);

                if (dialogResult == DialogResult.Yes)
                {
                    // The Process returned by Start is disposed at once; a using block also
                    // accepts a null result.
                    using (Process.Start(parameterHyperlink.NavigateUri))
                    {
                    }
                }
            }
        }

        public void DropCurrentDraft()
        {
            // The draft is removed before the reset, so the emptied editor is not backed by a
            // leftover draft for this ticket.
            this.RemoveDraftForCurrentTicket();
            this.ResetViewModel();
        }

        public ValidationResult ValidateViewModel()
        {
            // Runs a full validation of the whole view model and hands the result back to the
            // caller.
            return ViewModel.Validator.ValidateObject(ViewModel, ValidationCompleteness.Full);
        }
    }
}
