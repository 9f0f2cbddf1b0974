/*
 * Keeps the attachment list of a ticket message editor. Attachments come from a file dialog, from
 * drag and drop, from the view model's add request or from a Vorgang saved to the temp folder.
 * Each one is put into the list view's data source and a change tracking collection, and
 * FilesAdded is raised. Removals from an item's own request, from the selection or from a clear
 * all go through RemoveAttachment, which raises FilesRemoved. The Vorgang buttons built by
 * SetVorgaenge start AddAttachmentFromVorgangAsync and stay disabled while the shared creation
 * flag is set, and OnInitialize must run before the view model's add and clear requests reach this
 * controller.
 */
using DevExpress.Mvvm.Native;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Infrastructure.Shared;
using CYLATRO.Mvvm.Controller;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using ContentController = CYLATRO.Wawi.Contracts.Mvcvm.Controller.WawiContentControllerBase<CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl.AttachmentsControlViewModel>;
using FileKey = CYLATRO.Data.Contracts.Keys.DateiKey;
using AttachmentKey = CYLATRO.Data.Contracts.Keys.Ticketsystem.NachrichtAnhangKey;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung.ActionEntities;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Mvvm;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
{
	internal sealed class AttachmentsController : ContentController, IAttachmentsController
	{
		private readonly IFilesystemAccessService _filesystemAccessService;
		/// <summary>
		/// Every attachment added or removed through this controller is mirrored here, and
		/// GetAddedAttachments reads only the added items of its change set.
		/// </summary>
		private readonly ChangeTrackingCollection<AttachmentViewModel> _attachmentsChangeTrackingCollection = new ChangeTrackingCollection<AttachmentViewModel>();
		/// <summary>
		/// Handed to the list view controller in the constructor, then read back through that
		/// controller by ClearAttachments and the share methods.
		/// </summary>
		private readonly ObservableDataSource<AttachmentViewModel> _attachmentsDatasource;
		private readonly IUserAccountService _userAccountService;
		private readonly TicketService _ticketService;
		private readonly IListViewController<AttachmentViewModel> _attachmentsListViewController;
		private readonly AttachmentViewModelFactory _attachmentsViewModelFactory;
		/// <summary>
		/// Set only while AddAttachmentFromVorgangAsync saves a file, and read by the CanExecute of
		/// every Vorgang button command through IsVorgangCreationActive.
		/// </summary>
		private bool _isVorgangsCreationActive;
		private readonly IMessageWindowService _messageWindowService;

		/// <summary>
		/// Raised once for each attachment with a one-element list, so a batch of three files gives
		/// three events.
		/// </summary>
		internal event EventHandler<IEnumerable<AttachmentViewModel>> FilesAdded;
		internal event EventHandler<IEnumerable<AttachmentViewModel>> FilesRemoved;

		public AttachmentsController(IFilesystemAccessService filesystemAccessService, IUserAccountService userAccountService, TicketService ticketService, IListViewController<AttachmentViewModel> attachmentsListViewController, AttachmentViewModelFactory attachmentsViewModelFactory, IMessageWindowService messageWindowService)
		{
			_filesystemAccessService = filesystemAccessService;
			_userAccountService = userAccountService;
			_ticketService = ticketService;
			_attachmentsListViewController = attachmentsListViewController;
			_attachmentsViewModelFactory = attachmentsViewModelFactory;
			_messageWindowService = messageWindowService;
			_attachmentsDatasource = new ObservableDataSource<AttachmentViewModel>();
			// The data source must be attached before the view model is built, because the view
			// model takes the list view's view model.
			_attachmentsListViewController.DataSource = _attachmentsDatasource;

			var commandsCollection = AttachmentsCommandsCollectionFactory.BuildCommandsCollection(this);

			// Admin state is read once at construction and later user changes do not update it.
			IsCurrentAdmin = userAccountService.CurrentUser.UserIsAdmin;
			// The Vorgang button collection starts empty, and SetVorgaenge fills it.
			ViewModel = new AttachmentsControlViewModel(attachmentsListViewController.ViewModel, new ObservableDataSource<AttachmentVorgangButtonViewModelBase>(), commandsCollection);
		}

		public void StartLoadingAnimation()
		{
			ViewModel.IsLoadingAnimationActive = true;
		}

		public void StopLoadingAnimation()
		{
			ViewModel.IsLoadingAnimationActive = false;
		}

		internal bool IsCurrentAdmin { get; }

		public bool IsVorgangCreationActive()
		{
			return _isVorgangsCreationActive;
		}

		public IReadOnlyList<AttachmentViewModel> GetAddedAttachments()
		{
			return _attachmentsChangeTrackingCollection.GetChangeSet().AddedItems;
		}

		public void AddAttachment(AttachmentViewModel viewModel)
		{
			// The list view gets the item first, then the remove handler and the tracking entry,
			// and subscribers hear about it last, when the item is already visible.
			_attachmentsDatasource.Add(viewModel);
			viewModel.RemoveRequested += OnRemoveRequested;
			_attachmentsChangeTrackingCollection.Add(viewModel);

			OnFilesAdded(new List<AttachmentViewModel>
			{
				viewModel
			});
		}

		public void ClearAttachments()
		{
			// A copy is iterated because RemoveAttachment takes items out of this same data source
			// during the loop.
			foreach (var attachment in new List<AttachmentViewModel>(_attachmentsListViewController.DataSource))
			{
				RemoveAttachment(attachment);
			}
		}

		public void LoadAttachmentContentsFromDatabaseAndSaveTo(string selectedPath, List<AttachmentKey> attachments)
		{
			// An empty key list returns without a database call. Keys that yield no rows throw
			// FileNotFoundException instead of writing nothing.
			if (!attachments.Any())
			{
				return;
			}

			var databaseFiles = _ticketService.LoadAttachmentContentsFromDatabase(attachments);
			if (databaseFiles.Any())
			{
				_filesystemAccessService.WriteFileContentsToFilesystem(selectedPath, databaseFiles.Select(x => (x.FileBytes, x.FileName, x.FileType)).ToList());
			}
			else
			{
				throw new FileNotFoundException();
			}
		}

		public void LoadAttachmentContentsFromDatabaseAndSaveTo(string selectedPath, List<FileKey> fileKeys)
		{
			// Same flow as the attachment-key overload, with the files looked up by file key.
			if (!fileKeys.Any())
			{
				return;
			}

			var databaseFiles = _ticketService.LoadAttachmentContentsFromDatabase(fileKeys);
			if (databaseFiles.Any())
			{
				_filesystemAccessService.WriteFileContentsToFilesystem(selectedPath, databaseFiles.Select(x => (x.FileBytes, x.FileName, x.FileType)).ToList());
			}
			else
			{
				throw new FileNotFoundException();
			}
		}

		public async Task AddAttachmentFromVorgangAsync(IVorgang vorgang)
		{
			// Without a save template for the Vorgang type only a warning is shown, and the flag
			// and the animation are left untouched.
			if (!AusgabeConnector.SpeichernVorlageForVorgangsTypExists(vorgang))
			{
				_messageWindowService.ShowMessage(Properties.Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_KeineSpeichernVorlageVorhanden_Text, Properties.Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_KeineSpeichernVorlageVorhanden_Titel, CYLATRO.Wawi.Contracts.Windows.MessageBox.MessageBoxButton.OK, CYLATRO.Wawi.Contracts.Windows.MessageBox.MessageBoxIcon.Warning, false);
				return;
			}

			StartLoadingAnimation();

			// The flag is raised and the commands refreshed before the await, so every Vorgang
			// button is disabled while the save runs.
			_isVorgangsCreationActive = true;
			RaiseCanExecuteChangedForCommands();

			var tempPath = Path.GetTempPath();
			// The file goes into the user's temp folder as "vorgang_" followed by the Vorgang
			// designation, and the save returns the created path.
			var fileName = "vorgang_" + vorgang.Vorgangsbezeichnung;
			string createdFile;
			try
			{
				createdFile = await AusgabeConnector.SaveVorgangToHardDrive(vorgang, tempPath, fileName, cylatroCore.Classes.Ausgabe.AusgabeController.Instance.Execute);
			}
			finally
			{
				// The flag is cleared after the awaited save returns or throws, so the attach
				// buttons are enabled again and the loading animation stops in both cases.
				_isVorgangsCreationActive = false;
				RaiseCanExecuteChangedForCommands();
				StopLoadingAnimation();
			}

			// Reached only when the save succeeded, since an exception passes on after the finally
			// block. The file then takes the same hashing and adding path as dropped files.
			AddAttachmentsFromHardDrive(new[]
				{
					createdFile
				}, _attachmentsViewModelFactory);
		}

		private void RaiseCanExecuteChangedForCommands()
		{
			// Only the two button types carry commands, and the separator view model is skipped by
			// the type filters.
			foreach (var attachInteressanterVorgangButtonViewModel in ViewModel.Vorgaenge.OfType<AttachInteressanterVorgangButtonViewModel>())
			{
				attachInteressanterVorgangButtonViewModel.AttachCommand.RaiseCanExecuteChanged();
			}

			foreach (var attachZugeordneterVorgangButtonViewModel in ViewModel.Vorgaenge.OfType<AttachZugeordneterVorgangButtonViewModel>())
			{
				attachZugeordneterVorgangButtonViewModel.AttachCommand.RaiseCanExecuteChanged();
			}
		}

		protected override async Task OnInitializeAsync()
		{
			// OnInitialize runs on a thread pool thread here, so the list view initialization and
			// the event subscriptions happen off the caller's thread.
			await Task.Run(() => OnInitialize());
		}

		protected override void OnInitialize()
		{
			_attachmentsListViewController.Initialize();
			ViewModel.AddAttachmentsRequested += OnAddAttachmentsRequested;
			ViewModel.ClearAttachmentsRequested += OnClearAttachmentsRequested;

			base.OnInitialize();
		}

		protected override void OnClosing()
		{
			ViewModel.AddAttachmentsRequested -= OnAddAttachmentsRequested;
			ViewModel.ClearAttachmentsRequested -= OnClearAttachmentsRequested;

			base.OnClosing();
		}

		private void OnClearAttachmentsRequested(object sender, EventArgs e)
		{
			ClearAttachments();
		}

		private void OnAddAttachmentsRequested(object sender, List<AttachmentViewModel> e)
		{
			AddAttachments(e);
		}

		private void OnFilesRemoved(IEnumerable<AttachmentViewModel> obj)
		{
			FilesRemoved?.Invoke(this, obj);
		}

		private void OnFilesAdded(IEnumerable<AttachmentViewModel> obj)
		{
			FilesAdded?.Invoke(this, obj);
		}

		internal void AddAttachments(IEnumerable<AttachmentViewModel> attachments)
		{
			attachments.ForEach(AddAttachment);
		}

		private void OnRemoveRequested(object sender, EventArgs e)
		{
			// The cast holds because this handler is attached only to AttachmentViewModel
			// instances in AddAttachment.
			RemoveAttachment((AttachmentViewModel) sender);
		}

		internal void ShareAttachments(List<AttachmentKey> anhaenge)
		{
			// The database is updated first, and each key is then looked up with First. A key with
			// no matching attachment in the list throws InvalidOperationException after the
			// database change is made.
			_ticketService.UpdateAttachmentSharedState(anhaenge, FreigabeStatus.Freigegeben, _userAccountService.CurrentUser.BenutzerKey);

			foreach (var nachrichtAnhangKey in anhaenge)
			{
				var attachmentToShare = _attachmentsListViewController.DataSource.First(x => x.MessageAttachmentKey == nachrichtAnhangKey);
				// Both flags are set so that after sharing exactly one of them is true.
				attachmentToShare.IsExplicitlyUnshared = false;
				attachmentToShare.IsExplicitlyShared = true;
			}
		}

		internal void UnshareAttachments(List<AttachmentKey> anhaenge)
		{
			_ticketService.UpdateAttachmentSharedState(anhaenge, FreigabeStatus.NichtFreigegeben, _userAccountService.CurrentUser.BenutzerKey);

			foreach (var nachrichtAnhangKey in anhaenge)
			{
				var attachmentToShare = _attachmentsListViewController.DataSource.First(x => x.MessageAttachmentKey == nachrichtAnhangKey);
				attachmentToShare.IsExplicitlyUnshared = true;
				attachmentToShare.IsExplicitlyShared = false;
			}
		}

		internal void RemoveSelectedAttachment()
		{
			ViewModel.SelectedAttachments.ForEach(RemoveAttachment);
		}

		private void RemoveAttachment(AttachmentViewModel obj)
		{
			// An item is taken out of the list view and the change tracking collection, and its
			// handler is removed.
			_attachmentsListViewController.Remove(obj);
			// The handler is detached so that a later RemoveRequested from this item is no longer
			// handled here.
			_attachmentsChangeTrackingCollection.Remove(obj);
			obj.RemoveRequested -= OnRemoveRequested;
			OnFilesRemoved(new List<AttachmentViewModel>
			{ obj
			});
		}

		internal void AddAttachmentsFromDropOperation(DragEventArgs parameter)
		{
			// Dropped data that is not a file path array, such as plain text, is ignored.
			if (parameter.Data.GetData(DataFormats.FileDrop) is string[] filePaths)
			{
				AddAttachmentsFromHardDrive(filePaths, _attachmentsViewModelFactory);
			}
		}

		internal void SearchForAttachments()
		{
			AddAttachmentsFromHardDrive();
		}

		private void AddAttachmentsFromHardDrive()
		{
			var openFileDialog = new OpenFileDialog
			{
				Multiselect = true,
				DereferenceLinks = true,
				RestoreDirectory = true,
				CheckFileExists = true,
				CheckPathExists = true
			};

			// ShowDialog returns a nullable bool, and Convert.ToBoolean turns null into false, so
			// a cancelled or undecided dialog adds nothing.
			if (Convert.ToBoolean(openFileDialog.ShowDialog()))
			{
				var filePaths = openFileDialog.FileNames.ToList();
				if (filePaths.Any())
				{
					AddAttachmentsFromHardDrive(filePaths, _attachmentsViewModelFactory);
				}
			}
		}

		private void AddAttachmentsFromHardDrive(IEnumerable<string> filePaths, AttachmentViewModelFactory attachmentViewModelFactory)
		{
			// Select is lazy, so each file is hashed and its view model created only as
			// AddAttachments enumerates. Each file is therefore hashed just before it is added.
			AddAttachments(filePaths.Select(filePath => attachmentViewModelFactory.CreateAttachmentFromFileOnHardDisk(filePath, GetHash(filePath), true)));
		}

		private string GetHash(string filePath)
		{
			return _filesystemAccessService.GetFileHash(filePath);
		}

		public void SetVorgaenge(IEnumerable<ZugeordneterVorgang> vorgaenge, IReadOnlyCollection<InteressanterVorgang> interessanteVorgaenge)
		{
			// Assigned Vorgaenge of type None get no button. Each command captures its own
			// Vorgang, and its CanExecute is false while any Vorgang save runs.
			var zugeordneteVorgaenge = vorgaenge
				.Where(vorgang => vorgang.Typ != ActionType.None)
				.Select(vorgang => new AttachZugeordneterVorgangButtonViewModel(VorgangDisplayNameFactory.GetDisplayName(vorgang), new AttachVorgangCommand(async v => { await AddAttachmentFromVorgangAsync(vorgang); }, v => !IsVorgangCreationActive()), vorgang))
				.ToList();

			// Interesting Vorgaenge are ordered by creation date, oldest first.
			var interressanteVorgaengeViewModel = interessanteVorgaenge.OrderBy(x => x.ErstellDatum)
				.Select(vorgang => new AttachInteressanterVorgangButtonViewModel(VorgangDisplayNameFactory.GetDisplayName(vorgang), new AttachVorgangCommand(async v => { await AddAttachmentFromVorgangAsync(vorgang); }, v => !IsVorgangCreationActive()), vorgang))
				.ToList();

			ViewModel.Vorgaenge.Clear();

			// The check uses the filtered assigned list but the unfiltered interesting list. With
			// one interesting and no assigned Vorgaenge, the result is one interesting button
			// followed by the separator. With both lists empty, the button collection stays
			// cleared.
			if (zugeordneteVorgaenge.Any() || interessanteVorgaenge.Any())
			{
				ViewModel.Vorgaenge.AddRange(interressanteVorgaengeViewModel);
				ViewModel.Vorgaenge.Add(new AttachmentsSeparatorViewModel());
				ViewModel.Vorgaenge.AddRange(zugeordneteVorgaenge);
			}
		}
	}
}
