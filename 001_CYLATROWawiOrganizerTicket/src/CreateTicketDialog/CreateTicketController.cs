/*
 * Backs the dialog that creates or edits one ticket. SetTicketToEdit binds the ticket, captures
 * its preselected groups, status, priority and assignee, builds the view model and contact finder,
 * loads the initial message's attachments, and then starts listening to attachment changes.
 * OnInitializeAsync loads the agent, status and priority lists and the group selector, then
 * applies those preselections, so it reads what SetTicketToEdit stored. Group and attachment edits
 * are written straight into the bound ticket, and attachments are also kept in a change-tracking
 * collection. GetTicketChangeSet finally turns the view model and that collection into a
 * TicketChangeSet, while the remaining members handle clicked links and the embedded-image and
 * trusted-sender options.
 */
using DevExpress.XtraRichEdit.API.Native;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Customers;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.TicketErstellen;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.ShowEmbeddedImages;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenSelector;
using CYLATRO.Wawi.UserManagement.Contracts;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using DialogResult = CYLATRO.Wawi.Contracts.Windows.Dialog.DialogResult;
using MessageBoxButton = CYLATRO.Wawi.Contracts.Windows.MessageBox.MessageBoxButton;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog
{
    /// <summary>
    /// Implements the embedded-images and open-Vorgang callbacks because SetTicketToEdit passes
    /// this controller into ShowEmbeddedImagesCommands and TicketMessageHyperlinkClickedCommand.
    /// </summary>
    internal class CreateTicketController : WawiContentControllerBase<CreateTicketViewModel>, IShowEmbeddedImagesController, ICanOpenVorgangController
    {
        private readonly GruppenSelectorController _gruppenSelectorController;
        private readonly AttachmentsController _fileUploadControlController;

        /// <summary>
        /// The preselection fields start empty, null, null and Normal. SetTicketToEdit overwrites
        /// them, and SetPreselectedValues reads them during initialization.
        /// </summary>
        private List<LabelKey> _preselectedGruppeKeys = new List<LabelKey>();
        private BenutzerKey _preselectedAssigneeKey;
        private StatusKey _preselectedStatus;
        private TicketPriority _preselectedPriority = TicketPriority.Normal;
        private readonly ObservableDataSource<AssigneeViewModel> _availableAgentsDatasource;
        private readonly ObservableDataSource<TicketStatusViewModel> _availableStatusesDatasource;
        private readonly ObservableDataSource<TicketPriorityViewModel> _availablePrioritiesDatasource;
        private readonly IDialogWindowService _dialogWindowService;
        private readonly IUserAccountService _userAccountService;
        private readonly IMessageWindowService _messageWindowService;
        private readonly StatusListAggregate _statusListAggregate;
        /// <summary>
        /// Set by SetTicketToEdit. The group handlers guard it with null checks, but the attachment
        /// handlers and GetTicketChangeSet dereference it directly.
        /// </summary>
        private Core.Domain.Ticket.Ticket _associatedTicket;
        private readonly IKundeBearbeitenDialogService _kundeBearbeitenDialogService;
        private readonly IVorgangsDispatcher _vorgangsDispatcher;
        private readonly IFilesystemAccessService _filesystemAccessService;
        private readonly AttachmentViewModelFactory _attachmentsViewModelFactory;
        private readonly TicketService _ticketService;
        /// <summary>
        /// Initial attachments enter this collection untracked, so only files added or removed in
        /// the dialog register as changes. GetTicketChangeSet hands the collection out as the
        /// initial message's attachments.
        /// </summary>
        private readonly ChangeTrackingCollection<INachrichtAnhang> _attachmentsChangeTrackingCollection = new ChangeTrackingCollection<INachrichtAnhang>();
        private readonly IAnhangWhitelistAggregate _anhangWhitelistAggregate;
        private readonly IAnhangWhitelistService _anhangWhitelistService;
        /// <summary>
        /// Attachments the initial message already had. OnFileAdded checks it so a file with the
        /// same hash is not added a second time.
        /// </summary>
        private readonly List<MessageAttachment> _initialAttachments = new List<MessageAttachment>();

        public CreateTicketController(AttachmentsController fileUploadControlController, IDialogWindowService dialogWindowService, IUserAccountService userAccountService, IMessageWindowService messageWindowService, IKundeBearbeitenDialogService kundeBearbeitenDialogService, Easy.MessageHub.IMessageHub messageHub, IVorgangsDispatcher vorgangsDispatcher, TicketService ticketService, IFilesystemAccessService filesystemAccessService, AttachmentViewModelFactory attachmentsViewModelFactory, IAnhangWhitelistAggregate anhangWhitelistAggregate, IAnhangWhitelistService anhangWhitelistService)
        {
            // The group selector is created here rather than injected; its two events are
            // subscribed below and detached again in OnClosing.
            _gruppenSelectorController = new GruppenSelectorController(userAccountService, messageHub);
            _fileUploadControlController = fileUploadControlController;
            _dialogWindowService = dialogWindowService;
            _userAccountService = userAccountService;
            _messageWindowService = messageWindowService;
            _kundeBearbeitenDialogService = kundeBearbeitenDialogService;
            _vorgangsDispatcher = vorgangsDispatcher;
            _ticketService = ticketService;
            _filesystemAccessService = filesystemAccessService;
            _attachmentsViewModelFactory = attachmentsViewModelFactory;
            _anhangWhitelistAggregate = anhangWhitelistAggregate;
            _anhangWhitelistService = anhangWhitelistService;
            _statusListAggregate = new StatusListAggregate();
            // Each data source is given its loader method, which runs when RefreshDataAsync is
            // awaited in OnInitializeAsync.
            _availableStatusesDatasource = new ObservableDataSource<TicketStatusViewModel>(GetStatuses);
            _availablePrioritiesDatasource = new ObservableDataSource<TicketPriorityViewModel>(GetPriorities);
            _availableAgentsDatasource = new ObservableDataSource<AssigneeViewModel>(GetAssignees);

            _gruppenSelectorController.GruppeAdded += OnGruppeAdded;
            _gruppenSelectorController.GruppeRemoved += OnGruppeRemoved;

            // Stays false until ShowEmbeddedImagesFor, AddAdressToTrustedList or
            // AddDomainToTrustedList sets it, which tells the caller that image or trust settings
            // were changed.
            ShowEmbeddedImagesChanged = false;
        }

        /// <summary>
        /// Loads every attachment of the initial message into the tracking collection (untracked),
        /// the initial list and the upload control. The blocked flag comes from FreigabeStatus
        /// Gesperrt and the new flag from Neu. SetTicketToEdit calls it before
        /// StartMonitoringAttachments, so OnFileAdded is not yet subscribed while these are added.
        /// </summary>
        public void AddInitialAttachments(Core.Domain.Ticket.Ticket ticketDomainObject, AttachmentViewModelFactory attachmentViewModelFactory)
        {
            foreach (var initialAttachment in ticketDomainObject.GetAttachmentsOfInitialMessage())
            {
                _attachmentsChangeTrackingCollection.AddUntracked(initialAttachment);
                _initialAttachments.Add(initialAttachment);
                var attachmentViewModel = attachmentViewModelFactory.CreateInitialForEditTicketDialog(
                    initialAttachment.File.Key,
                    initialAttachment.AttachmentKey,
                    initialAttachment.File.Name,
                    initialAttachment.File.Extension,
                    initialAttachment.IstFreigegeben,
                    initialAttachment.File.Hash,
                    false,
                    initialAttachment.FreigabeStatus == FreigabeStatus.Gesperrt,
                    initialAttachment.FreigabeStatus == FreigabeStatus.Neu);
                _fileUploadControlController.AddAttachment(attachmentViewModel);
            }
        }

        public void StartMonitoringAttachments()
        {
            _fileUploadControlController.FilesAdded += OnFileAdded;
            _fileUploadControlController.FilesRemoved += OnFileRemoved;
        }

        /// <summary>
        /// Agents are fetched for the currently connected Mandant.
        /// </summary>
        private IEnumerable<AssigneeViewModel> GetAssignees()
        {
            return AgentService.GetAgents(_userAccountService.ConnectedMandantKey)
                               .Select(x => new AssigneeViewModel(x));
        }

        /// <summary>
        /// Offers every TicketPriority value except Überfällig, so that value can't be chosen in
        /// the dialog.
        /// </summary>
        private IEnumerable<TicketPriorityViewModel> GetPriorities()
        {
            foreach (var priority in Enum.GetValues(typeof(TicketPriority))
                                        .Cast<TicketPriority>()
                                        .Where(x => x != TicketPriority.Überfällig))
            {
                yield return new TicketPriorityViewModel(priority);
            }
        }

        private IEnumerable<TicketStatusViewModel> GetStatuses()
        {
            // Re-initializes the aggregate on each refresh, so every refresh loads the status list
            // again.
            _statusListAggregate.Initialize();
            return _statusListAggregate.GetStatuses().Select(x => new TicketStatusViewModel(x.GetModel()));
        }

        /// <summary>
        /// Order matters: the three lists must be loaded and the group selector initialized before
        /// SetPreselectedValues looks up entries in them.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            await _availableAgentsDatasource.RefreshDataAsync();
            await _availableStatusesDatasource.RefreshDataAsync();
            await _availablePrioritiesDatasource.RefreshDataAsync();
            await _gruppenSelectorController.InitializeAsync();
            SetPreselectedValues();

            await base.OnInitializeAsync();
        }

        private void SetPreselectedValues()
        {
            SetPreselectedGruppen();

            // If no status or priority matches the preselection, the first entry is taken. For
            // example, a ticket whose status key is missing from the loaded list opens with the
            // first status. First throws on an empty list, and SingleOrDefault throws if two
            // entries share a key.
            ViewModel.SelectedStatus = ViewModel.AvailableStatusesDatasource.SingleOrDefault(x => x.StatusKey == _preselectedStatus) ?? ViewModel.AvailableStatusesDatasource.First();
            ViewModel.SelectedPriority = ViewModel.AvailablePrioritiesDatasource.SingleOrDefault(x => x.Priority == _preselectedPriority) ?? ViewModel.AvailablePrioritiesDatasource.First();
            // The agent is only chosen when the ticket had one. A key not found among the loaded
            // agents makes SingleOrDefault return null, so no agent is selected.
            if (_preselectedAssigneeKey != null)
            {
                ViewModel.SelectedAgent = ViewModel.AvailableAgentsDatasource.SingleOrDefault(x => x.Key == _preselectedAssigneeKey);
            }
        }

        private void SetPreselectedGruppen()
        {
            // Only keys present in the selector's group list are added. Preselected keys of groups
            // that are no longer available are dropped silently.
            var preselectedGruppen = _gruppenSelectorController.ViewModel.Gruppen.Where(x => _preselectedGruppeKeys.Contains(x.Key)).ToList();
            _gruppenSelectorController.AddGruppenToSelection(preselectedGruppen.Select(x => x.Key));
        }

        protected override void OnClosing()
        {
            // Detaches the handlers attached in the constructor before the selector is closed.
            _gruppenSelectorController.GruppeAdded -= OnGruppeAdded;
            _gruppenSelectorController.GruppeRemoved -= OnGruppeRemoved;

            _gruppenSelectorController.Close();

            ViewModel.OnClosed();

            base.OnClosing();
        }

        private void OnGruppeRemoved(object sender, CheckableGruppeViewModel e)
        {
            // Replaces the ticket's groups with the same list minus the removed key. Nothing
            // happens while no ticket is bound.
            _associatedTicket?.SetGruppen(_associatedTicket.Gruppen.Where(x => x.GetKey() != e.Key).ToList());
        }

        private void OnGruppeAdded(object sender, CheckableGruppeViewModel e)
        {
            // Appends the added group's model to the ticket's groups. This handler does no
            // duplicate check itself.
            _associatedTicket?.SetGruppen(_associatedTicket.Gruppen.Concat(e.GetModel().Yield()).ToList());
        }

        /// <summary>
        /// Binds the dialog to the ticket. It must run before initialization, because it creates
        /// ViewModel and fills the preselection fields that SetPreselectedValues reads.
        /// </summary>
        internal void SetTicketToEdit(Core.Domain.Ticket.Ticket ticketDomainObject)
        {
            _associatedTicket = ticketDomainObject;
            // A ticket with a new key means the dialog is creating a ticket rather than editing an
            // existing one.
            IsCreateOperation = ticketDomainObject.Key.IsNew();

            _preselectedGruppeKeys = ticketDomainObject.Gruppen.Select(x => x.GetKey()).ToList();
            if (ticketDomainObject.AgentModel != null)
            {
                _preselectedAssigneeKey = ticketDomainObject.AgentModel.Key;
            }
            _preselectedStatus = ticketDomainObject.Status.Key;
            _preselectedPriority = ticketDomainObject.Priority;

            // The contact finder is filled in this order of preference: the customer, then the
            // supplier, and otherwise the reply address of the latest incoming message. Its
            // callback is UpdateSelectedCustomer.
            var findCustomerController = new FindCustomerController(_dialogWindowService, _kundeBearbeitenDialogService, _userAccountService, UpdateSelectedCustomer);
            var initialMessage = ticketDomainObject.GetLatestIncomingMessage();
            if (ticketDomainObject.HasCustomer())
            {
                findCustomerController.SetContact(ticketDomainObject.Kunde);
            }
            else if (ticketDomainObject.HasLieferant())
            {
                findCustomerController.SetContact(ticketDomainObject.Lieferant);
            }
            else if (initialMessage.AbsenderAntwortkanal != null)
            {
                findCustomerController.SetResponseChannelAddress(initialMessage.AbsenderAntwortkanal.ResponseAddress);
            }

            // The embedded-image commands act on the latest incoming message, which is also
            // treated as the initial message in this method.
            var showEmbeddedImagesViewModel = new ShowEmbeddedImagesViewModel(new ShowEmbeddedImagesCommands(this, _userAccountService), initialMessage.Key);
            var ticketMessageHyperlinkClickedCommand = new TicketMessageHyperlinkClickedCommand(this);

            ViewModel = new CreateTicketViewModel(ticketDomainObject, _gruppenSelectorController.ViewModel, _availableStatusesDatasource, _availablePrioritiesDatasource, _availableAgentsDatasource, _fileUploadControlController.ViewModel, findCustomerController.ViewModel, showEmbeddedImagesViewModel, ticketMessageHyperlinkClickedCommand);

            // Customer or supplier view models are set after the view model exists; a ticket with
            // neither leaves both unset.
            if (ticketDomainObject.HasCustomer())
            {
                ViewModel.KundeViewModel = new KundeViewModel(ticketDomainObject.Kunde);
            }
            else if (ticketDomainObject.HasLieferant())
            {
                ViewModel.LieferantViewModel = new LieferantViewModel(ticketDomainObject.Lieferant);
            }

            AddInitialAttachments(ticketDomainObject, _attachmentsViewModelFactory);

            var isFromTrustedAbsender = initialMessage.IsFromTrustedAbsender;
            // Counts as user-created only while the ticket has exactly one message. A user-created
            // ticket with two messages yields false here.
            var isUserCreated = ticketDomainObject.Messages.Count == 1 && ticketDomainObject.IsUserCreated;

            // Images are shown if the message allows them, the sender is trusted, or the ticket is
            // user-created; the options are passed as visible only in the last two cases.
            var showEmbeddedImages = initialMessage.EingebetteteBilderAnzeigen || isFromTrustedAbsender || isUserCreated;
            var embeddedImagesOptionsVisibility = isFromTrustedAbsender || isUserCreated;
            ViewModel.ChangeDocumentData(ViewModel.HtmlContent, embeddedImagesOptionsVisibility, showEmbeddedImages);
            // Visibility is then set from AllowAllImages alone: Collapsed when true and Visible
            // otherwise, replacing whatever ChangeDocumentData set.
            ViewModel.EmbeddedImagesOptionsVisibility = ViewModel.AllowAllImages 
                ? Visibility.Collapsed
                : Visibility.Visible;

            // Monitoring starts last, so the initial attachments loaded above are not treated as
            // newly added files.
            StartMonitoringAttachments();
        }

        /// <summary>
        /// Matches removed files to tracked attachments by content hash; files with no match are
        /// ignored. A matched file is removed from the tracking collection, the initial list and
        /// the ticket's initial message. Single throws if two entries share the hash.
        /// </summary>
        private void OnFileRemoved(object sender, IEnumerable<AttachmentViewModel> e)
        {
            foreach (var uploadedFileViewModel in e)
            {
                if (_attachmentsChangeTrackingCollection.Any(x => x.File.Hash == uploadedFileViewModel.Hash))
                {
                    var attachment = _attachmentsChangeTrackingCollection.Single(x => x.File.Hash == uploadedFileViewModel.Hash);
                    _attachmentsChangeTrackingCollection.Remove(attachment);
                    _initialAttachments.RemoveAll(x => x.File.Hash == uploadedFileViewModel.Hash);
                    var initialMessageAttachment = _associatedTicket.GetInitialMessage().Attachments.Single(x => uploadedFileViewModel.Hash == x.File.Hash);
                    _associatedTicket.RemoveAttachmentFromInitialMessage(initialMessageAttachment);
                }
            }
        }

        /// <summary>
        /// Skips any file whose hash is already tracked or already among the initial attachments,
        /// so identical content under another name is not added twice. New files get new keys, are
        /// marked Freigegeben, and are added both as a tracked change and to the ticket's initial
        /// message.
        /// </summary>
        private void OnFileAdded(object sender, IEnumerable<AttachmentViewModel> e)
        {
            foreach (var uploadedFileViewModel in e)
            {
                if (_attachmentsChangeTrackingCollection.All(x => uploadedFileViewModel.Hash != x.File.Hash) && _initialAttachments.All(x => x.File.Hash != uploadedFileViewModel.Hash))
                {
                    var filePath = uploadedFileViewModel.FilePath;
                    // For a path such as C:\docs\report.pdf this yields "report" and ".pdf", and
                    // Path.GetExtension keeps the leading dot.
                    var filename = Path.GetFileNameWithoutExtension(filePath);
                    var extension = Path.GetExtension(filePath);
                    // Reads the whole file into memory, and its byte count becomes the stored file
                    // size.
                    var fileContent = File.ReadAllBytes(filePath);
                    var hash = _filesystemAccessService.GetFileHash(filePath);
                    var fileSize = fileContent.Length;

                    var attachment = new AttachmentFile(new DateiKey(), _userAccountService.CurrentUser.BenutzerKey,
                    filename,
                        extension,
                        fileSize,
                        hash,
                    filePath,
                    fileContent);

                    var messageAttachment = new MessageAttachment(true,
                    FreigabeStatus.Freigegeben,
                    new NachrichtAnhangKey(),
                    attachment);

                    _attachmentsChangeTrackingCollection.Add(messageAttachment);
                    _associatedTicket.AddAttachmentsToInitialMessage(messageAttachment.Yield());
                }
            }
        }

        /// <summary>
        /// Called by the contact finder after a commit. It clears the current contact first, then
        /// sets the customer, or else the supplier; if both are null, no contact remains.
        /// </summary>
        private void UpdateSelectedCustomer(PostCommitActionParameter obj)
        {
            ViewModel.RemoveAnsprechpartner();
            if (obj.Customer != null)
            {
                ViewModel.KundeViewModel = new KundeViewModel(obj.Customer);
            }
            else if (obj.Lieferant != null)
            {
                ViewModel.LieferantViewModel = new LieferantViewModel(obj.Lieferant);
            }
        }

        internal TicketChangeSet GetTicketChangeSet()
        {
            var updatedTicket = ViewModel.GetDomainModel();
            var changeSet = new TicketChangeSet();
            // Subject and message text are sent only for user-created tickets. The HTML is loaded
            // into a RichEditDocumentServer, whose Text gives the plain-text version.
            if (updatedTicket.IsUserCreated)
            {
                var document = new DevExpress.XtraRichEdit.RichEditDocumentServer
                {
                    HtmlText = ViewModel.Content
                };
                var plainText = document.Text;
                changeSet.PlainText = plainText;
                changeSet.HtmlText = ViewModel.Content;
                changeSet.Titel = ViewModel.Subject;
                changeSet.UpdateMessageData = true;
            }
            changeSet.Status = ViewModel.SelectedStatus.GetModel();
            changeSet.Key = _associatedTicket.Key;
            changeSet.Prioritaet = ViewModel.SelectedPriority.Priority;
            changeSet.Bearbeiter = ViewModel.SelectedAgent?.GetModel();
            // A null HasReminderDate counts as false, so the reminder is active only when it is
            // explicitly true.
            changeSet.WiedervorlageAktiv = ViewModel.HasReminderDate.HasValue && ViewModel.HasReminderDate.Value;
            changeSet.WiedervorlageDatum = ViewModel.ReminderDate;
            changeSet.GruppenChangeset = GetTicketGruppenChangeSetFrom(updatedTicket.GetGruppenChangeSet());
            changeSet.Lieferant = ViewModel.LieferantViewModel?.GetModel();
            changeSet.Kunde = ViewModel.KundeViewModel?.GetModel();
            changeSet.InitialeNachrichtKey = updatedTicket.GetInitialMessage().Key;
            changeSet.MessagesCount = updatedTicket.Messages.Count;
            changeSet.EindeutigeId = updatedTicket.UniqueId;
            // Attachments are included only when they are editable; otherwise the property keeps
            // its default.
            if (updatedTicket.AreAttachmentsEditable)
            {
                changeSet.InitialeNachrichtAnhaenge = _attachmentsChangeTrackingCollection;
            }
            return changeSet;
        }

        /// <summary>
        /// Copies the added, modified and deleted groups into a change set typed for ITicketGruppe
        /// without altering them.
        /// </summary>
        private IChangeSet<ITicketGruppe> GetTicketGruppenChangeSetFrom(IChangeSet<GruppeModel> gruppen)
        {
            return new ChangeSet<ITicketGruppe>(gruppen.AddedItems, gruppen.ModifiedItems, gruppen.DeletedItems);
        }

        internal bool IsViewModelValid()
        {
            // Collects all errors rather than stopping at the first; the view model is valid only
            // if none are found.
            var result = ViewModel.Validator.ValidateObject(ViewModel, CYLATRO.Mvvm.Validation.ValidationCompleteness.AllErrors);
            return result.Errors.IsEmpty();
        }

        /// <summary>
        /// Checks that the selected status still exists. If it doesn't, it shows a message naming
        /// the status, removes it from the list, selects the first remaining status and returns
        /// false. Example: choosing a status deleted elsewhere shows that message and leaves the
        /// dialog on the first status.
        /// </summary>
        internal bool SelectedStatusExists()
        {
            var selectedStatus = ViewModel.SelectedStatus;
            var statusUsed = StatusService.StatusExists(selectedStatus.StatusKey);
            if (!statusUsed)
            {
                var message = string.Format(Resources.TicketErstellenDialog_Fehlermeldung_StatusExistiertNichtMehr_Text, selectedStatus.DisplayValue);
                _messageWindowService.ShowMessage(message, false);
                ViewModel.AvailableStatusesDatasource.Remove(ViewModel.SelectedStatus);
                ViewModel.SelectedStatus = ViewModel.AvailableStatusesDatasource.First();
            }

            return statusUsed;
        }

        public bool IsCreateOperation
        {
            get;
            private set;
        }

        internal bool ShowEmbeddedImagesChanged
        {
            get;
            private set;
        }

        /// <summary>
        /// Ticket-system links open the matching Vorgang through the dispatcher. Any other URI is
        /// opened with Process.Start only after the user answers Yes, and the returned Process is
        /// disposed at once by the using block.
        /// </summary>
        public void Open(Hyperlink parameterHyperlink)
        {
            if (MailContentParser.IsTicketsystemHyperlink(parameterHyperlink.NavigateUri))
            {
                var vorgangsDefintion = MailContentParser.GetVorgangsDefinitionFromLink(parameterHyperlink.NavigateUri);
                _vorgangsDispatcher.OpenVorgang(vorgangsDefintion);
            }
            else
            {
                var message = string.Format(Resources.Ticketdetails_Nachrichtinhalt_KlickAufLink_Messagebox_Text, parameterHyperlink.NavigateUri);
                var dialogResult = _messageWindowService.ShowMessage(message, Resources.Ticketdetails_Nachrichtinhalt_KlickAufLink_Messagebox_Titel, MessageBoxButton.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    using (Process.Start(parameterHyperlink.NavigateUri)) { }
                }
            }
        }

        public void ShowEmbeddedImagesFor(TicketItemKey key)
        {
            // Enables embedded images for the given message and the current user, hides the
            // options and redraws the content with images shown.
            _ticketService.EnableEmbeddedImagesFor(key, _userAccountService.CurrentUser.BenutzerKey);
            ViewModel.EmbeddedImagesOptionsVisibility = Visibility.Collapsed;
            ViewModel.ChangeDocumentData(ViewModel.HtmlContent, ViewModel.IsTrustedAbsender, true);
            ShowEmbeddedImagesChanged = true;
        }

        public void AddAdressToTrustedList(TicketItemKey key)
        {
            // Uses the reply address of the latest incoming message. The flag below is set even
            // when the address was already trusted.
            var messageAntwortadresse = _associatedTicket.GetLatestIncomingMessage().AbsenderAntwortkanal.ResponseAddress;
            AddAdressToTrustedList(AbsenderTyp.EmailAdresse, messageAntwortadresse);
            ShowEmbeddedImagesChanged = true;
        }

        public void AddDomainToTrustedList(TicketItemKey key)
        {
            var messageDomain = _associatedTicket.GetLatestIncomingMessage().AbsenderAntwortkanal.ResponseAddress.Split('@').Last();
            AddAdressToTrustedList(AbsenderTyp.Domainname, messageDomain);
            ShowEmbeddedImagesChanged = true;
        }

        /// <summary>
        /// Returns early if the sender is already listed, with no save and no view change.
        /// Otherwise it adds the sender, saves the whole whitelist for the current user, hides the
        /// options and redraws the content with images shown.
        /// </summary>
        private void AddAdressToTrustedList(AbsenderTyp absenderTyp, string absenderValue)
        {
            if (_anhangWhitelistAggregate.DoesAbsenderExist(absenderTyp, absenderValue))
            {
                return;
            }

            _anhangWhitelistAggregate.AddNewAbsender(absenderTyp, absenderValue);
            _anhangWhitelistService.SaveVertrauenswuerdigeAbsender(_userAccountService.CurrentUser.BenutzerKey, _anhangWhitelistAggregate);
            ViewModel.EmbeddedImagesOptionsVisibility = Visibility.Collapsed;
            ViewModel.ChangeDocumentData(ViewModel.HtmlContent, ViewModel.IsTrustedAbsender, true);
        }
    }
}
