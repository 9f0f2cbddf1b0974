/*
 * Drives the create/edit ticket dialog and keeps an editable ticket model in step with the
 * dialog's view model and its two child controllers, one for group selection and one for
 * attachments. SetData stores the ticket, records the values to preselect, builds the view model
 * and contact finder, loads the initial attachments, decides whether embedded images may be shown,
 * and subscribes to the child controllers' events. OnInitializeAsync then fills the agent, status
 * and priority sources and applies the preselection, reading the ViewModel that SetData created.
 * While the dialog is open, group and file events update the ticket model and a change-tracking
 * collection. GetTicketChangeSet later turns the view model state and the tracked changes into a
 * TicketChangeSet.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.Controller;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.CreateTicketFromDialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Agent;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Lieferant;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Status;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenSelector;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using CYLATRO.Wawi.UserManagement.Contracts;
using IUserAccountService = CYLATRO.Wawi.UserManagement.Contracts.IUserAccountService;
using MessageBoxButton = CYLATRO.Wawi.Contracts.Windows.MessageBox.MessageBoxButton;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.ShowEmbeddedImages;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI
{
	using AssigneeViewModel = CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels.AssigneeViewModel;

	internal class CreateTicketController
		: WawiContentControllerBase<CreateTicketViewModel>,
			IShowEmbeddedImagesController,
			ICanOpenVorgangController
	{
		/// <summary>
		/// Created by this controller rather than injected, so it is also unsubscribed and closed
		/// here in OnClosing.
		/// </summary>
		private readonly GruppenSelectorController _gruppenSelectorController;
		private readonly AttachmentsController _fileUploadControlController;
		/// <summary>
		/// Filled from the ticket in SetData and applied only after the group selector has loaded
		/// its groups during initialization.
		/// </summary>
		private List<LabelKey> _preselectedGruppeKeys = new List<LabelKey>();
		private BenutzerKey _preselectedAssigneeKey;
		private StatusKey _preselectedStatus;
		/// <summary>
		/// Used only when SetData never runs. SetData always overwrites it with the ticket's own
		/// priority.
		/// </summary>
		private TicketPriority _preselectedPriority = TicketPriority.Low;

		private readonly ObservableDataSource<AssigneeViewModel> _availableAgentsDatasource;
		private readonly ObservableDataSource<TicketStatusViewModel> _availableStatusesDatasource;
		private readonly ObservableDataSource<TicketPriorityViewModel> _availablePrioritiesDatasource;
		private readonly IDialogWindowService _dialogWindowService;
		private readonly IUserAccountService _userAccountService;
		private readonly StatusListAggregate _statusListAggregate;
		private readonly IMessageWindowService _messageWindowService;
		/// <summary>
		/// Null until SetData runs. The group handlers tolerate that with ?., but the file handlers
		/// and the trusted-list actions dereference it directly.
		/// </summary>
		private CreateOrEditTicketModel _associatedTicket;
		private readonly IKundeBearbeitenDialogService _kundeBearbeitenDialogService;
		private readonly IVorgangsDispatcher _vorgangsDispatcher;
		private readonly IFilesystemAccessService _filesystemAccessService;
		private readonly AttachmentViewModelFactory _attachmentsViewModelFactory;
		private readonly TicketService _ticketService;
		/// <summary>
		/// Attachments the ticket already had are added untracked, so they appear in the change set
		/// only as deletions when removed. Files uploaded in the dialog are added tracked and
		/// appear as added items.
		/// </summary>
		private readonly ChangeTrackingCollection<EditTicketMessageAttachment> _attachmentsChangeTrackingCollection = new ChangeTrackingCollection<EditTicketMessageAttachment>();
		/// <summary>
		/// Entries leave this list only in OnFileRemoved, matched by file hash.
		/// </summary>
		private readonly List<EditTicketMessageAttachment> _initialAttachments = new List<EditTicketMessageAttachment>();
		private readonly IAnhangWhitelistAggregate _anhangWhitelistAggregate;
		private readonly IAnhangWhitelistService _anhangWhitelistService;
		private readonly ICustomerService _customerService;

		/// <summary>
		/// Only stores dependencies and builds the child controllers and data sources. No ticket
		/// data is loaded until SetData.
		/// </summary>
		public CreateTicketController(
			AttachmentsController fileUploadControlController,
			IDialogWindowService dialogWindowService,
			IUserAccountService userAccountService,
			IMessageWindowService messageWindowService,
			IKundeBearbeitenDialogService kundeBearbeitenDialogService,
			IMessageHub messageHub,
			IVorgangsDispatcher vorgangsDispatcher,
			TicketService ticketService,
			IFilesystemAccessService filesystemAccessService,
			AttachmentViewModelFactory attachmentsViewModelFactory,
			IAnhangWhitelistAggregate anhangWhitelistAggregate,
			IAnhangWhitelistService anhangWhitelistService,
			ICustomerService customerService)
		{
			_gruppenSelectorController = new GruppenSelectorController(
				userAccountService,
				messageHub);
			_fileUploadControlController = fileUploadControlController;
			// Registers both children with the base controller as child controllers of this one.
			AddChildControllers(
				_gruppenSelectorController,
				_fileUploadControlController);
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
			_customerService = customerService;
			_statusListAggregate = new StatusListAggregate();
			// Each data source wraps a producer method that runs only when RefreshDataAsync is
			// awaited in OnInitializeAsync.
			_availableStatusesDatasource = new ObservableDataSource<TicketStatusViewModel>(GetStatuses);
			_availablePrioritiesDatasource = new ObservableDataSource<TicketPriorityViewModel>(GetPriorities);
			_availableAgentsDatasource = new ObservableDataSource<AssigneeViewModel>(GetAssignees);
			ShowEmbeddedImagesChanged = false;
		}

		/// <summary>
		/// Set in SetData, and true when the ticket's key is still new, meaning the ticket has not
		/// been stored yet.
		/// </summary>
		public bool IsCreateOperation { get; private set; }

		/// <summary>
		/// Starts false and is set to true by the show-images and trusted-sender actions. Nothing
		/// in this class sets it back to false.
		/// </summary>
		internal bool ShowEmbeddedImagesChanged { get; private set; }

		/// <summary>
		/// Shows each attachment of the ticket's initial message in the upload control without
		/// marking it as a change. Only later removals of these files reach the change set.
		/// </summary>
		public void AddInitialAttachments(
			CreateOrEditTicketModel ticketDomainObject,
			AttachmentViewModelFactory attachmentViewModelFactory)
		{
			foreach (var attachment in ticketDomainObject.GetAttachmentsOfInitialMessage())
			{
				_attachmentsChangeTrackingCollection.AddUntracked(attachment);
				// Kept separately so OnFileAdded can reject files that match an initial attachment
				// still on the ticket.
				_initialAttachments.Add(attachment);
				// The last two flags come from the attachment's FreigabeStatus, being Flagged and
				// being LockedForDownload.
				var viewModel = attachmentViewModelFactory.CreateInitialForEditTicketDialog(attachment.File.Key, attachment.AttachmentKey, attachment.File.Name, attachment.File.Extension, attachment.IstFreigegeben, attachment.File.Hash, false, attachment.FreigabeStatus == FreigabeStatus.Flagged, attachment.FreigabeStatus == FreigabeStatus.LockedForDownload);
				_fileUploadControlController.AddAttachment(viewModel);
			}
		}

		/// <summary>
		/// Calls the base disposal first, then detaches this controller's handlers from both child
		/// controllers.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			UnregisterEvents();
		}

		/// <summary>
		/// The group handlers may already have been removed in OnClosing. The null checks guard
		/// against constructor arguments that were null.
		/// </summary>
		private void UnregisterEvents()
		{
			if (_fileUploadControlController != null)
			{
				_fileUploadControlController.FilesAdded -= OnFileAdded;
				_fileUploadControlController.FilesRemoved -= OnFileRemoved;
			}

			if (_gruppenSelectorController != null)
			{
				_gruppenSelectorController.GruppeAdded -= OnGruppeAdded;
				_gruppenSelectorController.GruppeRemoved -= OnGruppeRemoved;
			}
		}

		/// <summary>
		/// Called once at the end of SetData. Each further call would add another subscription, so
		/// every event would be handled once per call.
		/// </summary>
		public void RegisterEvents()
		{
			_fileUploadControlController.FilesAdded += OnFileAdded;
			_fileUploadControlController.FilesRemoved += OnFileRemoved;
			_gruppenSelectorController.GruppeAdded += OnGruppeAdded;
			_gruppenSelectorController.GruppeRemoved += OnGruppeRemoved;
		}

		/// <summary>
		/// Lists the agents of the currently connected mandant, each wrapped as an assignee view
		/// model.
		/// </summary>
		private IEnumerable<AssigneeViewModel> GetAssignees()
		{
			return AgentService.GetAgents(_userAccountService.ConnectedMandantKey)
				.Select(x => new AssigneeViewModel(new User(x.Key, x.Name)));
		}

		/// <summary>
		/// Enum.GetValues yields values in ascending order of their underlying numbers, so that
		/// order also decides which priority First() picks as the fallback in SetPreselectedValues.
		/// </summary>
		private IEnumerable<TicketPriorityViewModel> GetPriorities()
		{
			// The "not set" priority is excluded from the choices, so it cannot be picked in this dialog.
			foreach (var priority in Enum.GetValues(typeof(TicketPriority)).Cast<TicketPriority>().Where(x => x != TicketPriority.NA))
			{
				yield return new TicketPriorityViewModel(priority);
			}
		}

		/// <summary>
		/// Re-initializes the aggregate on every refresh, so the list reflects the statuses known
		/// at the time of the call.
		/// </summary>
		private IEnumerable<TicketStatusViewModel> GetStatuses()
		{
			_statusListAggregate.Initialize();
			return _statusListAggregate.GetStatuses().Select(x => new TicketStatusViewModel(x));
		}

		/// <summary>
		/// The sources must be filled and the group selector initialized before
		/// SetPreselectedValues, because the preselection searches those lists.
		/// ConfigureAwait(true) resumes on the captured context, which the view model updates need.
		/// </summary>
		protected override async Task OnInitializeAsync()
		{
			await _availableAgentsDatasource.RefreshDataAsync().ConfigureAwait(true);
			await _availableStatusesDatasource.RefreshDataAsync().ConfigureAwait(true);
			await _availablePrioritiesDatasource.RefreshDataAsync().ConfigureAwait(true);
			await _gruppenSelectorController.InitializeAsync().ConfigureAwait(true);
			SetPreselectedValues();
			await base.OnInitializeAsync().ConfigureAwait(true);
		}

		/// <summary>
		/// Status and priority fall back to the first entry when the stored value is not offered.
		/// For example, a ticket with priority NA gets the first non-NA priority. SingleOrDefault
		/// throws if a key occurs twice.
		/// </summary>
		private void SetPreselectedValues()
		{
			SetPreselectedGruppen();
			ViewModel.SelectedStatus = ViewModel.AvailableStatusesDatasource.SingleOrDefault(x => x.StatusKey == _preselectedStatus) ?? ViewModel.AvailableStatusesDatasource.First();
			ViewModel.SelectedPriority = ViewModel.AvailablePrioritiesDatasource.SingleOrDefault(x => x.Priority == _preselectedPriority) ?? ViewModel.AvailablePrioritiesDatasource.First();
			// With no stored agent the selection is left untouched. A stored key that is not among
			// the agents sets SelectedAgent to null.
			if (_preselectedAssigneeKey != null)
			{
				ViewModel.SelectedAgent = ViewModel.AvailableAgentsDatasource.SingleOrDefault(x => x.Key == _preselectedAssigneeKey);
			}
		}

		/// <summary>
		/// Keys that the group selector does not list are dropped silently.
		/// </summary>
		private void SetPreselectedGruppen()
		{
			var preselectedGruppeVms = _gruppenSelectorController.ViewModel.Gruppen
				.Where(x => _preselectedGruppeKeys.Contains(x.GruppeKey))
				.ToList();
			_gruppenSelectorController.AddGruppenToSelection(preselectedGruppeVms.Select(x => x.GruppeKey));
		}

		/// <summary>
		/// Removing the group handlers before Close means group changes reported from then on no
		/// longer alter the ticket model.
		/// </summary>
		protected override void OnClosing()
		{
			_gruppenSelectorController.GruppeAdded -= OnGruppeAdded;
			_gruppenSelectorController.GruppeRemoved -= OnGruppeRemoved;
			_gruppenSelectorController.Close();
			ViewModel.OnClosed();
			base.OnClosing();
		}

		/// <summary>
		/// Rebuilds the ticket's group list without the removed key. Nothing happens when no ticket
		/// has been set.
		/// </summary>
		private void OnGruppeRemoved(
			object sender,
			CheckableGruppeViewModel e)
		{
			_associatedTicket?.SetGruppen(
				_associatedTicket.Gruppen
					.Where(x => x.GetKey() != e.GruppeKey)
					.ToList());
		}

		/// <summary>
		/// Appends one EditTicketGruppeModel for the added group. Nothing here checks whether that
		/// key is already present.
		/// </summary>
		private void OnGruppeAdded(
			object sender,
			CheckableGruppeViewModel e)
		{
			_associatedTicket?.SetGruppen(
				_associatedTicket.Gruppen
					.Concat(
						e.GetModel().Yield().Select(GetEditLabelModelFromCheckable))
					.ToList());
		}

		private EditTicketGruppeModel GetEditLabelModelFromCheckable(GruppeModel arg)
			=> new EditTicketGruppeModel(arg.GruppeKey);

		/// <summary>
		/// Must run before initialization, because it creates the ViewModel that OnInitializeAsync
		/// and every later method read.
		/// </summary>
		internal void SetData(CreateOrEditTicketModel ticketDomainObject)
		{
			_associatedTicket = ticketDomainObject;
			IsCreateOperation = ticketDomainObject.Key.IsNew();
			_preselectedGruppeKeys = ticketDomainObject.Gruppen.Select(x => x.GetKey()).ToList();
			// Without an agent, the assignee key keeps its earlier value, which is null on the
			// first call.
			if (ticketDomainObject.AgentModel != null)
			{
				_preselectedAssigneeKey = ticketDomainObject.AgentModel.Key;
			}

			_preselectedStatus = ticketDomainObject.Status.Key;
			_preselectedPriority = ticketDomainObject.Priority;
			var findCustomerController = new FindCustomerController(
				_dialogWindowService,
				_kundeBearbeitenDialogService,
				_userAccountService,
				_customerService,
				UpdateSelectedCustomer);
			// The latest incoming message is used unconditionally further down, for its Key and
			// its trust flags, so the ticket must have one.
			var latestIncomingMessage = ticketDomainObject.GetLatestIncomingMessage();
			// Prefills the contact finder with the customer first, otherwise the supplier, and
			// otherwise only the sender's response address when it has one.
			if (ticketDomainObject.HasCustomer())
			{
				findCustomerController.SetContact(ticketDomainObject.Kunde);
			}
			else if (ticketDomainObject.HasLieferant())
			{
				findCustomerController.SetContact(ticketDomainObject.Lieferant);
			}
			else
			{
				if (latestIncomingMessage.AbsenderAntwortkanal != null)
				{
					findCustomerController.SetResponseChannelAddress(latestIncomingMessage.AbsenderAntwortkanal.ResponseAddress);
				}
			}

			// The embedded-images view model is bound to the latest incoming message, and this
			// controller handles its commands through IShowEmbeddedImagesController.
			var embeddedImagesController = new ShowEmbeddedImagesViewModel(
				new ShowEmbeddedImagesCommands(
					this,
					_userAccountService),
				latestIncomingMessage.Key);

			// Links clicked in the message body are routed to Open.
			var ticketMessageHyperlinkClickedCommand = new TicketMessageHyperlinkClickedCommand(Open);
			ViewModel = new CreateTicketViewModel(
				ticketDomainObject,
				_gruppenSelectorController.ViewModel,
				_availableStatusesDatasource,
				_availablePrioritiesDatasource,
				_availableAgentsDatasource,
				_fileUploadControlController.ViewModel,
				findCustomerController.ViewModel,
				embeddedImagesController,
				ticketMessageHyperlinkClickedCommand);
			// Mirrors the contact order used above, so a ticket that has both a customer and a
			// supplier shows only the customer.
			if (ticketDomainObject.HasCustomer())
			{
				ViewModel.KundeViewModel = new KundeViewModel(ticketDomainObject.Kunde);
			}
			else if (ticketDomainObject.HasLieferant())
			{
				ViewModel.LieferantViewModel = new LieferantViewModel(ticketDomainObject.Lieferant);
			}

			AddInitialAttachments(ticketDomainObject, _attachmentsViewModelFactory);
			var isFromTrustedAbsender = latestIncomingMessage.IsFromTrustedAbsender;
			// Counts a user-created ticket with exactly one message as trusted. With two messages
			// this part is false, and trust depends on the sender alone.
			var isFirstTicket = ticketDomainObject.MessagesCount == 1 && ticketDomainObject.IsUserCreated;
			// Images are all allowed if the message itself permits them, or the sender is trusted,
			// or the first-ticket case above holds. For example, an untrusted sender of a
			// two-message ticket without the flag gets false.
			var allowAllImages = latestIncomingMessage.EingebetteteBilderAnzeigen || isFromTrustedAbsender || isFirstTicket;
			var isTrustedAbsender = isFromTrustedAbsender || isFirstTicket;
			ViewModel.ChangeDocumentData(ViewModel.HtmlContent, isTrustedAbsender, allowAllImages);
			// The embedded-image options are offered only while not all images are allowed.
			ViewModel.EmbeddedImagesOptionsVisibility = ViewModel.AllowAllImages ? Visibility.Collapsed : Visibility.Visible;
			RegisterEvents();
		}

		/// <summary>
		/// Only files whose hash is tracked are handled, and others are ignored. A matching file is
		/// removed from the tracking collection, the initial-attachment list and the ticket's
		/// initial message, and Single throws if the initial message holds no attachment or several
		/// attachments with that hash.
		/// </summary>
		private void OnFileRemoved(object sender, IEnumerable<AttachmentViewModel> e)
		{
			foreach (var uploadedFileViewModel in e)
			{
				if (_attachmentsChangeTrackingCollection.Any(x => string.Equals(x.File.Hash, uploadedFileViewModel.Hash, StringComparison.Ordinal)))
				{
					var hochgeladenerAnhang = _attachmentsChangeTrackingCollection.Single(x => string.Equals(x.File.Hash, uploadedFileViewModel.Hash, StringComparison.Ordinal));
					_attachmentsChangeTrackingCollection.Remove(hochgeladenerAnhang);
					_initialAttachments.RemoveAll(x => string.Equals(x.File.Hash, uploadedFileViewModel.Hash, StringComparison.Ordinal));

					var anhangDomainModel = _associatedTicket.GetInitialMessage().Attachments.Single(x => string.Equals(uploadedFileViewModel.Hash, x.File.Hash, StringComparison.Ordinal));
					_associatedTicket.RemoveAttachmentFromInitialMessage(anhangDomainModel);
				}
			}
		}

		/// <summary>
		/// Fires when files are added in the upload control, and the file path must still be
		/// readable at that point.
		/// </summary>
		private void OnFileAdded(object sender, IEnumerable<AttachmentViewModel> e)
		{
			foreach (var uploadedFileViewModel in e)
			{
				// A file is accepted only if its hash is neither tracked now nor among the
				// attachments the ticket was opened with and still holds, so re-adding an existing
				// file creates no duplicate.
				if (_attachmentsChangeTrackingCollection.All(x => !string.Equals(uploadedFileViewModel.Hash, x.File.Hash, StringComparison.Ordinal)) &&
					_initialAttachments.All(x => !string.Equals(x.File.Hash, uploadedFileViewModel.Hash, StringComparison.Ordinal)))
				{
					// Reads the whole file into memory. The stored hash comes from the filesystem
					// service, while the duplicate check above compares the view model's hash.
					var filePath = uploadedFileViewModel.FilePath;
					var fileName = Path.GetFileNameWithoutExtension(filePath);
					var fileExtension = Path.GetExtension(filePath);
					var bytes = File.ReadAllBytes(filePath);
					var fileHash = _filesystemAccessService.GetFileHash(filePath);
					var fileSize = bytes.Length;
					// Each upload gets fresh file and attachment keys, with status New.
					var editTicketMessageAttachmentFile = new EditTicketMessageAttachmentFile(new DateiKey(), fileName, fileExtension, fileHash, bytes, fileSize);
					var hochzuladenderAnhang = new EditTicketMessageAttachment(FreigabeStatus.New, editTicketMessageAttachmentFile, new NachrichtAnhangKey(), true);
					// Added as tracked, so it appears among the added items of the attachment
					// change set, and it is also put on the ticket's initial message.
					_attachmentsChangeTrackingCollection.Add(hochzuladenderAnhang);
					_associatedTicket.AddAttachmentsToInitialMessage(hochzuladenderAnhang.Yield());
				}
			}
		}

		/// <summary>
		/// Callback that the contact finder invokes after a commit. It clears the current contact
		/// first and then sets a customer, or a supplier if there is no customer, or neither when
		/// the result holds neither.
		/// </summary>
		private void UpdateSelectedCustomer(PostCommitActionParameter obj)
		{
			ViewModel.RemoveAnsprechpartner();
			if (obj.Customer is not null)
			{
				ViewModel.KundeViewModel = new KundeViewModel(CreateKundeFrom(obj.Customer));
			}
			else if (obj.Lieferant is not null)
			{
				ViewModel.LieferantViewModel = new LieferantViewModel(CreateLieferantFrom(obj.Lieferant));
			}
		}

		private EditTicketLieferant CreateLieferantFrom(LieferantModel lieferant)
			=> new EditTicketLieferant(lieferant.FirstName, lieferant.LastName, lieferant.Telephone, lieferant.MailAdress, lieferant.Company, lieferant.Nummer, lieferant.LieferantKey);

		/// <summary>
		/// The e-mail address taken is the customer's standard invoice address.
		/// </summary>
		private EditTicketKunde CreateKundeFrom(CustomerModel kunde)
			=> new EditTicketKunde(kunde.FirstName, kunde.LastName, kunde.Telephone, kunde.Company, kunde.Nummer, kunde.GetStandardRechnungsEmailAdresse(), kunde.KundeKey);

		/// <summary>
		/// Reads the dialog state, so it reflects whatever the view model holds at the time of the
		/// call.
		/// </summary>
		internal TicketChangeSet GetTicketChangeSet()
		{
			var editTicket = ViewModel.GetDomainModel();
			var ticketChangeSet = new TicketChangeSet();
			// Subject and message body are sent only for user-created tickets. The HTML is loaded
			// into a RichEditDocumentServer so that its Text gives the plain-text version.
			if (editTicket.IsUserCreated)
			{
				var doc = new RichEditDocumentServer { HtmlText = ViewModel.Content };
				var content = doc.Text;
				ticketChangeSet.PlainText = content;
				ticketChangeSet.HtmlText = ViewModel.Content;
				ticketChangeSet.Titel = ViewModel.Subject;
				ticketChangeSet.UpdateMessageData = true;
			}

			ticketChangeSet.StatusKey = ViewModel.SelectedStatus.StatusKey;
			ticketChangeSet.Key = _associatedTicket.Key;
			ticketChangeSet.Prioritaet = ViewModel.SelectedPriority.Priority;
			// No selected agent gives a null assignee.
			ticketChangeSet.Bearbeiter = ViewModel.SelectedAgent?.GetModel();
			// HasReminderDate is nullable, and a null value counts as no reminder.
			ticketChangeSet.WiedervorlageAktiv = ViewModel.HasReminderDate.HasValue && ViewModel.HasReminderDate.Value; // Ist ein NullBoolean
			ticketChangeSet.WiedervorlageDatum = ViewModel.ReminderDate;
			// Group changes come from the domain model's own change set, mapped to label keys.
			ticketChangeSet.GruppenChangeset = GetGruppenLabelKeyChangeSetFrom(editTicket.GetGruppenChangeSet());
			ticketChangeSet.LieferantKey = ViewModel.LieferantViewModel?.GetModel().Key;
			ticketChangeSet.KundeKey = ViewModel.KundeViewModel?.GetModel().KundeKey;
			ticketChangeSet.InitialeNachrichtKey = editTicket.GetInitialMessage().Key;
			ticketChangeSet.MessagesCount = editTicket.MessagesCount;
			ticketChangeSet.EindeutigeId = editTicket.UniqueId;
			// When attachments are not editable, the attachment change set is left unset.
			if (editTicket.AreAttachmentsEditable)
			{
				ticketChangeSet.InitialeNachrichtAnhaenge = GetAnhangChangeSetFrom(_attachmentsChangeTrackingCollection.GetChangeSet());
			}

			return ticketChangeSet;
		}

		/// <summary>
		/// Converts each added, modified and deleted attachment into the dialog's attachment type,
		/// including its content bytes.
		/// </summary>
		private IChangeSet<EditTicketDialogNachrichtAnhang> GetAnhangChangeSetFrom(IChangeSet<EditTicketMessageAttachment> changeSet)
		{
			var changeSetCore = new ChangeSet<EditTicketDialogNachrichtAnhang>(
				changeSet
					.AddedItems
					.Select(BuildAnhangFrom)
					.ToList(),
				changeSet
					.ModifiedItems
					.Select(BuildAnhangFrom)
					.ToList(),
				changeSet
					.DeletedItems
					.Select(BuildAnhangFrom)
					.ToList());
			return changeSetCore;
		}

		private static EditTicketDialogNachrichtAnhang BuildAnhangFrom(EditTicketMessageAttachment arg)
		{
			return new EditTicketDialogNachrichtAnhang(
				arg.File.Key,
				arg.File.Contents,
				arg.File.Extension,
				arg.File.Hash,
				arg.File.Name,
				arg.File.Size);
		}

		/// <summary>
		/// Maps the added, modified and deleted group models to their label keys.
		/// </summary>
		private IChangeSet<LabelKey> GetGruppenLabelKeyChangeSetFrom(IChangeSet<EditTicketGruppeModel> changeSet)
		{
			var changeSetCore = new ChangeSet<LabelKey>(
				changeSet
					.AddedItems
					.Select(x => x.GetKey()),
				changeSet
					.ModifiedItems
					.Select(x => x.GetKey()),
				changeSet
					.DeletedItems
					.Select(x => x.GetKey()));
			return changeSetCore;
		}

		internal bool IsViewModelValid()
		{
			return ViewModel.Validate(ViewModel.Validator);
		}

		/// <summary>
		/// When the selected status no longer exists, this shows a message, removes the status from
		/// the choices, selects the first remaining one and returns false. First() throws if no
		/// status is left.
		/// </summary>
		internal bool SelectedStatusExists()
		{
			var selectedStatus = ViewModel.SelectedStatus;
			var statusExists = StatusService.StatusExists(selectedStatus.StatusKey);
			if (!statusExists)
			{
				var messageBoxText = string.Format(
					CultureInfo.CurrentCulture, Properties.Resources.TicketErstellenDialog_Fehlermeldung_StatusExistiertNichtMehr_Text,
					selectedStatus.DisplayValue);
				_messageWindowService.ShowMessage(messageBoxText);
				ViewModel.AvailableStatusesDatasource.Remove(ViewModel.SelectedStatus);
				ViewModel.SelectedStatus = ViewModel.AvailableStatusesDatasource.First();
			}

			return statusExists;
		}

		/// <summary>
		/// Returns early when the sender is already listed, so nothing is saved and the view is not
		/// changed. Otherwise it saves the list for the current user and re-renders the content
		/// with all images allowed.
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

		/// <summary>
		/// Single throws when the change set's status is not among the offered statuses, for
		/// example after SelectedStatusExists has removed it.
		/// </summary>
		public TicketChangeData GetTicketDataFromChangeSet(TicketChangeSet changedTicket)
		{
			var that = ViewModel.AvailableStatusesDatasource.Single(x => x.StatusKey == changedTicket.StatusKey);
			var status = that.GetModel();
			var lieferantViewModel = ViewModel.LieferantViewModel?.GetModel();
			var kundeViewModel = ViewModel.KundeViewModel?.GetModel();
			var changedTicketData = new TicketChangeData(
				changedTicket.Key,
				status,
				changedTicket.Prioritaet,
				changedTicket.Bearbeiter,
				lieferantViewModel,
				kundeViewModel,
				changedTicket.MessagesCount,
				changedTicket.PlainText,
				changedTicket.Titel);
			return changedTicketData;
		}

		/// <summary>
		/// Ticket-system links are dispatched inside the application. http, https and mailto links
		/// open through the shell only after the user answers Yes, and any other link is ignored.
		/// </summary>
		public void Open(Hyperlink parameterHyperlink)
		{
			if (MailContentParser.IsTicketsystemHyperlink(parameterHyperlink.NavigateUri))
			{
				var vorgangsDefinition = MailContentParser.GetVorgangsDefinitionFromLink(parameterHyperlink.NavigateUri);
				_vorgangsDispatcher.OpenVorgang(vorgangsDefinition);
			}
			else if (IsExternalWebOrMailLink(parameterHyperlink.NavigateUri))
			{
				var detailText = string.Format(
					CultureInfo.CurrentCulture, Properties.Resources.Ticketdetails_Nachrichtinhalt_KlickAufLink_Messagebox_Text, parameterHyperlink.NavigateUri);
				if (_messageWindowService.ShowMessage(detailText, Properties.Resources.Ticketdetails_Nachrichtinhalt_KlickAufLink_Messagebox_Titel, MessageBoxButton.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The using block releases the Process object as soon as the link has been
					// handed to the shell.
					using (Process.Start(new ProcessStartInfo(parameterHyperlink.NavigateUri) { UseShellExecute = true }))
					{
					}
				}
			}
		}

		/// <summary>
		/// Relative URIs fail TryCreate. The scheme check ignores case, so HTTPS matches, while a
		/// scheme such as file does not.
		/// </summary>
		private static bool IsExternalWebOrMailLink(string navigateUri)
		{
			return Uri.TryCreate(navigateUri, UriKind.Absolute, out var uri)
				&& (string.Equals(uri.Scheme, Uri.UriSchemeHttp, StringComparison.OrdinalIgnoreCase)
					|| string.Equals(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase)
					|| string.Equals(uri.Scheme, Uri.UriSchemeMailto, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Stores the permission for this message and the current user, hides the options and
		/// re-renders the content with all images.
		/// </summary>
		public void ShowEmbeddedImagesFor(TicketItemKey key)
		{
			_ticketService.EnableEmbeddedImagesFor(key, _userAccountService.CurrentUser.BenutzerKey);
			ViewModel.EmbeddedImagesOptionsVisibility = Visibility.Collapsed;
			ViewModel.ChangeDocumentData(ViewModel.HtmlContent, ViewModel.IsTrustedAbsender, true);
			ShowEmbeddedImagesChanged = true;
		}

		/// <summary>
		/// Uses the response address of the latest incoming message, which must have a response
		/// channel. The address is added as an Email sender.
		/// </summary>
		public void AddAdressToTrustedList(TicketItemKey key)
		{
			var latestMessage = _associatedTicket.GetLatestIncomingMessage();
			var fromAddress = latestMessage.AbsenderAntwortkanal.ResponseAddress;
			AddAdressToTrustedList(AbsenderTyp.Email, fromAddress);
			ShowEmbeddedImagesChanged = true;
		}

		public void AddDomainToTrustedList(TicketItemKey key)
		{
			var latestMessage = _associatedTicket.GetLatestIncomingMessage();
			var fromAddress = latestMessage.AbsenderAntwortkanal.ResponseAddress;
			// Takes the part after the last '@' as the domain. An address without '@' is used
			// whole.
			var fromDomain = fromAddress.Split('@').Last();
			AddAdressToTrustedList(AbsenderTyp.Domain, fromDomain);
			ShowEmbeddedImagesChanged = true;
		}
	}
}
