/*
 * Holds the editable attachment list and the user's current selection in it, and announces adds
 * and removes through FilesAdded and FilesRemoved. The controller changes the list through these
 * methods, except SetAttachments, which adds directly.
 */
using JetBrains.Annotations;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public class FileUploadControlViewModel : WawiViewModelBase
    {
        public FileUploadControlViewModel(FileUploadControlCommands commands)
        {
            Commands = commands;
        }

        /// <summary>
        /// The parameterless constructor leaves Commands null.
        /// </summary>
        public FileUploadControlViewModel()
        {
        }

        [NotNull]
        public ObservableCollection<UploadedFileViewModel> AttachedFiles { get; } = new ObservableCollection<UploadedFileViewModel>();

        [NotNull]
        public ObservableCollection<UploadedFileViewModel> CurrentlySelectedUploadedFiles { get; set; } = new ObservableCollection<UploadedFileViewModel>();

        public event EventHandler<IEnumerable<UploadedFileViewModel>> FilesAdded;

        public event EventHandler<IEnumerable<UploadedFileViewModel>> FilesRemoved;

        public FileUploadControlCommands Commands { get; }

        public void AddFilesToCurrentlyUploadedAttachments(List<UploadedFileViewModel> viewModels)
        {
            AttachedFiles.AddRange(viewModels);
            // Raising PropertyChanged for the collection itself lets a binding that passes the
            // whole collection through a converter, such as the count text, re-evaluate. A
            // collection change alone doesn't re-run a converter.
            RaisePropertyChanged(nameof(AttachedFiles));

            OnFilesAdded(viewModels);
        }

        public void Clear()
        {
            // The list is copied before clearing so that FilesRemoved handlers still receive the
            // removed entries.
            var removedFiles = AttachedFiles.ToList();
            AttachedFiles.Clear();
            OnFilesRemoved(removedFiles);
            RaisePropertyChanged(nameof(AttachedFiles));
        }

        public void RemoveSelectedFilesFromCurrentlyUploadedFiles()
        {
            // Iterates over a copy because each removal also takes the item out of
            // CurrentlySelectedUploadedFiles, and changing that collection while enumerating it
            // would throw.
            var selectedFiles = CurrentlySelectedUploadedFiles.ToList();
            for (var i = 0; i < selectedFiles.Count; i++)
            {
                RemoveFileFromCurrentlyUploadedFiles(selectedFiles[i]);
            }
        }

        public void RemoveFileFromCurrentlyUploadedFiles(UploadedFileViewModel fileUploadEventArgs)
        {
            // Remove returns false for an item that isn't in the list, and FilesRemoved is still
            // raised for it.
            AttachedFiles.Remove(fileUploadEventArgs);
            CurrentlySelectedUploadedFiles.Remove(fileUploadEventArgs);

            RaisePropertyChanged(nameof(AttachedFiles));
            RaisePropertyChanged(nameof(CurrentlySelectedUploadedFiles));

            OnFilesRemoved(fileUploadEventArgs.Yield());
        }

        protected virtual void OnFilesAdded(IEnumerable<UploadedFileViewModel> e)
        {
            FilesAdded?.Invoke(this, e);
        }

        protected virtual void OnFilesRemoved(IEnumerable<UploadedFileViewModel> e)
        {
            FilesRemoved?.Invoke(this, e);
        }
    }
}
