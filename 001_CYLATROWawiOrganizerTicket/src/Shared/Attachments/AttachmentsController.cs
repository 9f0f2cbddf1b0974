/*
 * Manages the attachment list of a ticket message. Attachments come from a file dialog, from drag
 * and drop, or from a Vorgang that the servicedesk connector saves to the temp folder. Every
 * addition passes through AddAttachment, which puts the item into the list data source and the
 * change-tracking collection, subscribes to its remove request and raises FilesAdded. Every
 * removal passes through RemoveAttachment, which undoes those steps and raises FilesRemoved. The
 * view model's add and clear requests reach this controller only between OnInitialize and
 * OnClosing. Attachment contents are loaded from the database through TicketService and written to
 * disk through the filesystem service.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.CoreConnector.Contracts.Servicedesk;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Win32;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository.Entities;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System;
using CYLATRO.Data.Contracts.Keys;
using MessageBoxButton = CYLATRO.Wawi.Contracts.Windows.MessageBox.MessageBoxButton;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
    internal sealed class AttachmentsController : WawiContentControllerBase<AttachmentsControlViewModel>, IAttachmentsController
    {
        private readonly IFilesystemAccessService _filesystemAccessService;

        /// <summary>
        /// Created and assigned to the list-view controller in the constructor. Additions write
        /// here directly, while removals go through the list-view controller's Remove.
        /// </summary>
        private readonly ObservableDataSource<AttachmentViewModel> _attachmentsDatasource;

        private readonly IUserAccountService _userAccountService;

        private readonly TicketService _ticketService;

        private readonly IListViewController<AttachmentViewModel> _attachmentsListViewController;

        private readonly AttachmentViewModelFactory _attachmentsViewModelFactory;

        /// <summary>
        /// True while a Vorgang document is being saved. The can-execute delegates of the attach
        /// commands return false during that time.
        /// </summary>
        private bool _isVorgangsCreationActive;

        /// <summary>
        /// Tracks added and removed attachments; GetAddedAttachments reads the additions still present.
        /// </summary>
        private readonly ChangeTrackingCollection<AttachmentViewModel> _attachmentsChangeTrackingCollection = new();

        private readonly IMessageWindowService _messageWindowService;

        private readonly IServicedeskCoreConnector _servicedeskCoreConnectorService;

        public AttachmentsController(IFilesystemAccessService filesystemAccessService, IUserAccountService userAccountService, TicketService ticketService, IListViewController<AttachmentViewModel> attachmentsListViewController, AttachmentViewModelFactory attachmentsViewModelFactory, IMessageWindowService messageWindowService, IServicedeskCoreConnector servicedeskCoreConnectorService)
        {
            _filesystemAccessService = filesystemAccessService;
            _userAccountService = userAccountService;
            _ticketService = ticketService;
            _attachmentsListViewController = attachmentsListViewController;
            _attachmentsViewModelFactory = attachmentsViewModelFactory;
            _messageWindowService = messageWindowService;
            _servicedeskCoreConnectorService = servicedeskCoreConnectorService;
            _attachmentsDatasource = new ObservableDataSource<AttachmentViewModel>();
            // Assigned before the view model is built, so ViewModel.ListViewModel comes from a
            // list controller that is already bound to this data source.
            _attachmentsListViewController.DataSource = _attachmentsDatasource;
            var commands = AttachmentsCommandsCollectionFactory.BuildCommandsCollection(this);
            ViewModel = new AttachmentsControlViewModel(_attachmentsListViewController.ViewModel, new ObservableDataSource<AttachmentVorgangButtonViewModelBase>(), commands);
        }

        internal event EventHandler<IEnumerable<AttachmentViewModel>> FilesAdded;

        internal event EventHandler<IEnumerable<AttachmentViewModel>> FilesRemoved;

        /// <summary>
        /// The null check makes this false, rather than throwing, when no user is logged in.
        /// </summary>
        internal bool IsCurrentAdmin => _userAccountService.CurrentUser != null && _userAccountService.CurrentUser.UserIsAdmin;

        public void StartLoadingAnimation() => ViewModel.IsLoadingAnimationActive = true;

        public void StopLoadingAnimation() => ViewModel.IsLoadingAnimationActive = false;

        public bool IsVorgangCreationActive() => _isVorgangsCreationActive;

        /// <summary>
        /// Läd die angegebenen Anhänge aus der Datenbank, und speichert sie auf der Festplatte.
        /// </summary>
        public void LoadAttachmentContentsFromDatabaseAndSaveTo(string selectedPath, List<NachrichtAnhangKey> attachments)
        {
            // An empty key list is a no-op. If a non-empty list yields no contents,
            // FileNotFoundException is thrown. For example, two keys returning zero rows throw,
            // while two keys returning one row write that one file.
            if (attachments.Any())
            {
                var attachmentContents = _ticketService.LoadAttachmentContentsFromDatabase(attachments);
                if (attachmentContents.Any())
                {
                    _filesystemAccessService.WriteFileContentsToFilesystem(selectedPath, attachmentContents.Select(x => (x.FileBytes, x.FileName, x.FileType)).ToList());
                }
                else
                {
                    throw new FileNotFoundException();
                }
            }
        }

        /// <summary>
        /// Läd die angegebenen Anhänge aus der Datenbank, und speichert sie auf der Festplatte.
        /// </summary>
        public void LoadAttachmentContentsFromDatabaseAndSaveTo(string selectedPath, List<DateiKey> fileKeys)
        {
            // Follows the same rules as the NachrichtAnhangKey overload, but is keyed by file
            // keys.
            if (fileKeys.Any())
            {
                var attachmentContents = _ticketService.LoadAttachmentContentsFromDatabase(fileKeys);
                if (attachmentContents.Any())
                {
                    _filesystemAccessService.WriteFileContentsToFilesystem(selectedPath, attachmentContents.Select(x => (x.FileBytes, x.FileName, x.FileType)).ToList());
                }
                else
                {
                    throw new FileNotFoundException();
                }
            }
        }

        public async Task AddAttachmentFromVorgangAsync(IVorgang vorgang)
        {
            // Without a save template for the type, a warning appears and the method returns
            // before the flag or the animation is touched.
            if (!_servicedeskCoreConnectorService.SpeichernVorlageForVorgangsTypExists(vorgang))
            {
                _messageWindowService.ShowMessage(Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_KeineSpeichernVorlageVorhanden_Text, Resources.Ticketdetails_NachrichtSenden_VorgangHinzufuegen_KeineSpeichernVorlageVorhanden_Titel, MessageBoxButton.OK, MessageBoxIcon.Warning);
                return;
            }

            StartLoadingAnimation();
            _isVorgangsCreationActive = true;
            RaiseCanExecuteChangedForCommands();
            // The document goes to the user's temp folder. A Vorgangsbezeichnung of "AB-1001"
            // gives the name "vorgang_AB-1001".
            var dir = Path.GetTempPath();
            var docName = $"vorgang_{vorgang.Vorgangsbezeichnung}";
            // ConfigureAwait(true) resumes on the UI thread, which the flag reset, the command
            // refresh and the list update below need. If the save throws, the flag and the loading
            // animation are reset all the same.
            string documentPath;
            try
            {
                documentPath = await _servicedeskCoreConnectorService.SaveVorgangToHardDriveAsync(vorgang, dir, docName).ConfigureAwait(true);
            }
            finally
            {
                _isVorgangsCreationActive = false;
                RaiseCanExecuteChangedForCommands();
                StopLoadingAnimation();
            }
            // Reached only when the save succeeds. If the save throws, the exception propagates
            // after the finally block and nothing is attached.
            AddAttachmentsFromHardDrive(new[] { documentPath }, _attachmentsViewModelFactory);
        }

        /// <summary>
        /// Makes each attach button re-query its can-execute, so the buttons disable and re-enable
        /// with the flag. OfType skips the separator, which has no command.
        /// </summary>
        private void RaiseCanExecuteChangedForCommands()
        {
            foreach (var vorgangButton in ViewModel.Vorgaenge.OfType<AttachInteressanterVorgangButtonViewModel>())
            {
                vorgangButton.AttachCommand.RaiseCanExecuteChanged();
            }

            foreach (var vorgangButton in ViewModel.Vorgaenge.OfType<AttachZugeordneterVorgangButtonViewModel>())
            {
                vorgangButton.AttachCommand.RaiseCanExecuteChanged();
            }
        }

        protected override void OnInitialize()
        {
            // Handlers are attached here and detached in OnClosing. View-model add or clear
            // requests made outside that window are dropped.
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

        private void OnClearAttachmentsRequested(object sender, EventArgs e) => ClearAttachments();

        private void OnAddAttachmentsRequested(object sender, List<AttachmentViewModel> e) => AddAttachments(e);

        private void OnFilesRemoved(IEnumerable<AttachmentViewModel> obj) => FilesRemoved?.Invoke(this, obj);

        private void OnFilesAdded(IEnumerable<AttachmentViewModel> obj) => FilesAdded?.Invoke(this, obj);

        /// <summary>
        /// Each item goes through AddAttachment on its own, so FilesAdded fires once per attachment
        /// rather than once per batch. A lazy sequence, such as the one from
        /// AddAttachmentsFromHardDrive, is enumerated here.
        /// </summary>
        internal void AddAttachments(IEnumerable<AttachmentViewModel> attachments) => attachments.ForEach(AddAttachment);

        /// <summary>
        /// The cast requires the sender to be an AttachmentViewModel, otherwise it throws
        /// InvalidCastException.
        /// </summary>
        private void OnRemoveRequested(object sender, EventArgs e) => RemoveAttachment((AttachmentViewModel)sender);

        internal void ShareAttachments(List<NachrichtAnhangKey> anhaenge)
        {
            // Persists the status first, then updates the matching list items. First throws
            // InvalidOperationException if a key has no item in the list.
            _ticketService.UpdateAttachmentSharedState(anhaenge, FreigabeStatus.ShareAccepted, _userAccountService.CurrentUser.BenutzerKey);

            foreach (var nachrichtAnhangKey in anhaenge)
            {
                var viewModel = _attachmentsListViewController.DataSource.First(x => x.MessageAttachmentKey == nachrichtAnhangKey);
                viewModel.IsExplicitlyUnshared = false;
                viewModel.IsExplicitlyShared = true;
            }
        }

        internal void UnshareAttachments(List<NachrichtAnhangKey> anhaenge)
        {
            // Mirrors ShareAttachments: WasDeleted is stored, and the flags are set to explicitly
            // unshared.
            _ticketService.UpdateAttachmentSharedState(anhaenge, FreigabeStatus.WasDeleted, _userAccountService.CurrentUser.BenutzerKey);

            foreach (var nachrichtAnhangKey in anhaenge)
            {
                var viewModel = _attachmentsListViewController.DataSource.First(x => x.MessageAttachmentKey == nachrichtAnhangKey);
                viewModel.IsExplicitlyUnshared = true;
                viewModel.IsExplicitlyShared = false;
            }
        }

        internal void RemoveSelectedAttachment() => ViewModel.SelectedAttachments.ForEach(RemoveAttachment);

        /// <summary>
        /// Reverses AddAttachment: list, change tracker, remove-request subscription, and then a
        /// FilesRemoved event with a one-element list. Unsubscribing stops a removed item from
        /// raising another removal.
        /// </summary>
        private void RemoveAttachment(AttachmentViewModel obj)
        {
            _attachmentsListViewController.Remove(obj);
            _attachmentsChangeTrackingCollection.Remove(obj);
            obj.RemoveRequested -= OnRemoveRequested;
            OnFilesRemoved(new List<AttachmentViewModel> { obj });
        }

        internal void AddAttachmentsFromDropOperation(DragEventArgs parameter)
        {
            // Drags that carry no file paths give no string array and are ignored.
            if (parameter.Data.GetData(DataFormats.FileDrop) is string[] filePaths)
            {
                AddAttachmentsFromHardDrive(filePaths, _attachmentsViewModelFactory);
            }
        }

        internal void SearchForAttachments() => AddAttachmentsFromHardDrive();

        private void AddAttachmentsFromHardDrive()
        {
            // Allows several files, resolves shortcuts to their target files, requires existing
            // files and paths, and restores the working directory afterwards.
            var dialog = new OpenFileDialog { Multiselect = true, DereferenceLinks = true, RestoreDirectory = true, CheckFileExists = true, CheckPathExists = true };
            var dialogResult = dialog.ShowDialog();

            // ShowDialog returns a nullable bool. Cancel (false) and null both count as no
            // selection.
            if (dialogResult.GetValueOrDefault())
            {
                var filenames = dialog.FileNames.ToList();
                {
                    if (filenames.Any())
                    {
                        AddAttachmentsFromHardDrive(filenames, _attachmentsViewModelFactory);
                    }
                }
            }
        }

        private void AddAttachmentsFromHardDrive(IEnumerable<string> filePaths, AttachmentViewModelFactory attachmentViewModelFactory)
        {
            // Select is lazy, so each file's hash is computed as that file's view model is created
            // during AddAttachments.
            AddAttachments(filePaths.Select(filePath => attachmentViewModelFactory.CreateAttachmentFromFileOnHardDisk(filePath, GetHash(filePath), true)));
        }

        private string GetHash(string filePath)
        {
            return _filesystemAccessService.GetFileHash(filePath);
        }

        public IReadOnlyList<AttachmentViewModel> GetAddedAttachments()
        {
            // Returns a new list built from the tracker's added items at the time of the call.
            return _attachmentsChangeTrackingCollection.GetChangeSet().AddedItems.ToList();
        }

        /// <summary>
        /// The item is in the data source before FilesAdded fires, so handlers already see it in
        /// the list.
        /// </summary>
        public void AddAttachment(AttachmentViewModel viewModel)
        {
            _attachmentsDatasource.Add(viewModel);
            viewModel.RemoveRequested += OnRemoveRequested;
            _attachmentsChangeTrackingCollection.Add(viewModel);
            OnFilesAdded(new List<AttachmentViewModel> { viewModel });
        }

        public void ClearAttachments()
        {
            // Iterates over a copy because RemoveAttachment removes items from this same data
            // source, and changing a collection while enumerating it would fail.
            foreach (var item in new List<AttachmentViewModel>(_attachmentsListViewController.DataSource))
            {
                RemoveAttachment(item);
            }
        }

        public void SetVorgaenge(IEnumerable<ZugeordneterVorgang> vorgaenge, IReadOnlyCollection<InteressanterVorgang> interessanteVorgaenge)
        {
            // KEIN_VORGANG entries get no button. Each command's lambda captures its own vorgang,
            // so pressing a button saves that Vorgang.
            var zugeordneteButtons = vorgaenge
                .Where(vorgang => vorgang.Typ != VorgangsTyp.KEIN_VORGANG)
                .Select(vorgang => new AttachZugeordneterVorgangButtonViewModel(
                    VorgangDisplayNameFactory.GetDisplayName(vorgang),
                    new AttachVorgangCommand(
                        async v => await AddAttachmentFromVorgangAsync(vorgang).ConfigureAwait(true),
                        v => !IsVorgangCreationActive()),
                    vorgang)
                ).ToList();

            // Sorted by ErstellDatum, oldest first, and not filtered by type.
            var interessanteButtons = interessanteVorgaenge
                .OrderBy(x => x.ErstellDatum)
                .Select(vorgang => new AttachInteressanterVorgangButtonViewModel(
                    VorgangDisplayNameFactory.GetDisplayName(vorgang),
                    new AttachVorgangCommand(
                        async v => await AddAttachmentFromVorgangAsync(vorgang).ConfigureAwait(true),
                        v => !IsVorgangCreationActive()),
                    vorgang)
                ).ToList();

            // Clearing on every call replaces the buttons instead of accumulating them. With 2
            // interessante and 0 zugeordnete entries, the result is two buttons followed by the
            // separator. With both lists empty, Vorgaenge stays empty and has no separator.
            ViewModel.Vorgaenge.Clear();
            if (zugeordneteButtons.Any() || interessanteVorgaenge.Any())
            {
                ViewModel.Vorgaenge.AddRange(interessanteButtons);
                ViewModel.Vorgaenge.Add(new AttachmentsSeparatorViewModel());
                ViewModel.Vorgaenge.AddRange(zugeordneteButtons);
            }
        }
    }
}
