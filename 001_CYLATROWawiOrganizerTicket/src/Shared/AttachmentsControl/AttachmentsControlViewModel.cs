/*
 * Holds the state of the attachments control: the attachment list, the selection, the
 * attach-button entries, the commands and a loading flag. Adding and clearing are not done here;
 * they are raised as events for a subscriber to act on. GetAttachments reads the current contents
 * of the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CYLATRO.Mvvm.Command;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentVorgangButton;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
{
    public class AttachmentsControlViewModel : WawiViewModelBase
    {
        private bool _isLoadingAnimationActive;

        /// <summary>
        /// Settable and starts as an empty list, so it is not null unless a caller assigns null.
        /// </summary>
        public ICollection<AttachmentViewModel> SelectedAttachments { get; set; } = new List<AttachmentViewModel>();

        internal AttachmentsControlViewModel(IListViewModel<AttachmentViewModel> listViewModel, ObservableDataSource<AttachmentVorgangButtonViewModelBase> vorgaenge, AttachmentsControlCommandsCollection commands)
        {
            Vorgaenge = vorgaenge;
            Commands = commands;
            ListViewModel = listViewModel;
        }

        internal event EventHandler? ClearAttachmentsRequested;

        internal event EventHandler<List<AttachmentViewModel>>? AddAttachmentsRequested;

        public ObservableDataSource<AttachmentVorgangButtonViewModelBase> Vorgaenge { get; }

        public AttachmentsControlCommandsCollection Commands { get; }

        public IListViewModel<AttachmentViewModel> ListViewModel { get; }

        public bool IsLoadingAnimationActive
        {
            get => _isLoadingAnimationActive;
            set => SetField(ref _isLoadingAnimationActive, value);
        }

        internal void ClearAttachments()
        {
            // Without a subscriber the request is dropped silently.
            ClearAttachmentsRequested?.Invoke(this, EventArgs.Empty);
        }

        internal void AddAttachments(List<AttachmentViewModel> attachments)
        {
            AddAttachmentsRequested?.Invoke(this, attachments);
        }

        internal void AddAttachment(AttachmentViewModel attachmentViewModel)
        {
            // A single item goes through the same event, wrapped in a one-element list.
            AddAttachments(new List<AttachmentViewModel> { attachmentViewModel });
        }

        internal ReadOnlyCollection<AttachmentViewModel> GetAttachments()
        {
            // Copies the data source into a new list, so the returned collection does not follow
            // later additions or removals.
            return new ReadOnlyCollection<AttachmentViewModel>(ListViewModel.DataSource.ToList());
        }
    }
}
