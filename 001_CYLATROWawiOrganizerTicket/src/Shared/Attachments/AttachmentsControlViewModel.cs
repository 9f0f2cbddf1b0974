/*
 * Holds what the attachments view shows: the attachment list, the buttons for attaching a Vorgang,
 * the commands and a loading-animation flag. It never edits the list itself. Clearing and adding
 * only raise ClearAttachmentsRequested or AddAttachmentsRequested, which AttachmentsController
 * handles while it is subscribed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
    public class AttachmentsControlViewModel : WawiViewModelBase
    {
        private bool _isLoadingAnimationActive;

        internal AttachmentsControlViewModel(IListViewModel<AttachmentViewModel> listViewModel, ObservableDataSource<AttachmentVorgangButtonViewModelBase> vorgaenge, AttachmentsControlCommandsCollection commands)
        {
            Vorgaenge = vorgaenge;
            Commands = commands;
            ListViewModel = listViewModel;
        }

        internal event EventHandler ClearAttachmentsRequested;

        internal event EventHandler<List<AttachmentViewModel>> AddAttachmentsRequested;

        public ICollection<AttachmentViewModel> SelectedAttachments { get; set; } = new List<AttachmentViewModel>();

        public ObservableDataSource<AttachmentVorgangButtonViewModelBase> Vorgaenge { get; }

        public AttachmentsControlCommandsCollection Commands { get; }

        public IListViewModel<AttachmentViewModel> ListViewModel { get; }

        public bool IsLoadingAnimationActive { get => _isLoadingAnimationActive; set => SetField(ref _isLoadingAnimationActive, value, nameof(IsLoadingAnimationActive)); }

        /// <summary>
        /// Both requests use a null-conditional invoke, so they do nothing when no handler is
        /// attached, such as before the controller's OnInitialize or after its OnClosing.
        /// </summary>
        internal void ClearAttachments() => ClearAttachmentsRequested?.Invoke(this, EventArgs.Empty);

        internal void AddAttachments(List<AttachmentViewModel> attachments) => AddAttachmentsRequested?.Invoke(this, attachments);

        /// <summary>
        /// Wraps the single item in a one-element list, so handlers only ever receive the list
        /// form.
        /// </summary>
        internal void AddAttachment(AttachmentViewModel attachmentViewModel) => AddAttachments(new List<AttachmentViewModel> { attachmentViewModel });

        /// <summary>
        /// ToList copies the current items, so later list changes do not show in the returned
        /// collection.
        /// </summary>
        internal ReadOnlyCollection<AttachmentViewModel> GetAttachments() => new(ListViewModel.DataSource.ToList());
    }

    /// <summary>
    /// Derives from the button base so that it can sit in Vorgaenge between the two button groups
    /// that SetVorgaenge builds.
    /// </summary>
    public class AttachmentsSeparatorViewModel : AttachmentVorgangButtonViewModelBase
    {
        internal AttachmentsSeparatorViewModel()
        {
        }
    }
}
