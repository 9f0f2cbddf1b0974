/*
 * Holds the single command of the read-only attachment view, the one that opens a file, for
 * binding.
 */
using JetBrains.Annotations;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public class ReadonlyFileUploadControlCommands : WawiViewModelBase
    {
        public ReadonlyFileUploadControlCommands([NotNull] OpenUploadedFileCommand openUploadedFileCommand)
        {
            OpenUploadedFileCommand = openUploadedFileCommand;
        }

        public OpenUploadedFileCommand OpenUploadedFileCommand { get; }
    }
}
