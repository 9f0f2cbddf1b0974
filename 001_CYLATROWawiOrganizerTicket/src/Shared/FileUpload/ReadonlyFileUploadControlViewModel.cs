/*
 * View model of the read-only attachment view, with the open command, the attachment list and a
 * selection.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using System.Collections.ObjectModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public class ReadonlyFileUploadControlViewModel : WawiViewModelBase
    {
        public ReadonlyFileUploadControlViewModel(ReadonlyFileUploadControlCommands commands)
        {
            Commands = commands;
        }

        public ReadonlyFileUploadControlCommands Commands { get; }

        /// <summary>
        /// AttachedFiles has no initial value, so it stays null until a caller assigns a
        /// collection. The visibility converter treats a null list as collapsed.
        /// </summary>
        public ObservableCollection<UploadedFileViewModel> AttachedFiles { get; set; }

        public ObservableCollection<UploadedFileViewModel> CurrentlySelectedUploadedFiles { get; set; } = new ObservableCollection<UploadedFileViewModel>();
    }
}
