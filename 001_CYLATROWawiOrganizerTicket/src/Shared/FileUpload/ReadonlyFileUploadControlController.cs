/*
 * Sets up the read-only attachment view, which has only a command to open a file and none to add
 * or remove files. The view model is built at construction.
 */
using JetBrains.Annotations;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public class ReadonlyFileUploadControlController : WawiContentControllerBase<ReadonlyFileUploadControlViewModel>
    {
        public ReadonlyFileUploadControlController([NotNull] ITicketService ticketsystemService)
        {
            var fileUploadControlCommands = new ReadonlyFileUploadControlCommands(new OpenUploadedFileCommand(ticketsystemService));

            ViewModel = new ReadonlyFileUploadControlViewModel(fileUploadControlCommands);
        }
    }
}
