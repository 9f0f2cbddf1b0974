/*
 * Opens an attachment by starting a process on its file path. A new file starts from its original
 * path. A stored file's contents are fetched through the ticket service, written into the temp
 * folder under its file name, and started from there.
 */
using JetBrains.Annotations;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using System;
using System.Diagnostics;
using File = System.IO.File;
using Path = System.IO.Path;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public class OpenUploadedFileCommand : CommandBase<UploadedFileViewModel>
    {
        private readonly ITicketService _ticketService;

        internal OpenUploadedFileCommand([NotNull] ITicketService ticketService)
        {
            _ticketService = ticketService;
        }

        public override void Execute(UploadedFileViewModel parameter)
        {
            Process process = null;

            try
            {
                if (parameter.IsNew)
                {
                    process = Process.Start(parameter.EntireFilePath);

                    return;
                }

                var tempFolder = Path.GetTempPath();

                var fileNameWithExtension = parameter.FileNameWithExtension;

                // Null contents end the command without opening anything.
                var fileContents = _ticketService.GetFileContents(parameter.TicketAttachment.File.Key);

                if (fileContents != null)
                {
                    // GetFileName keeps only the last segment of the stored name. The check below
                    // also stops the command if the result doesn't land directly in the temp
                    // folder.
                    var destinationFilePath = Path.Combine(tempFolder, Path.GetFileName(fileNameWithExtension));

                    if (!IsDirectlyInsideFolder(tempFolder, destinationFilePath))
                    {
                        return;
                    }

                    parameter.TicketAttachment.File.AttachFileContents(fileContents);

                    File.WriteAllBytes(destinationFilePath, parameter.TicketAttachment.File.Contents);


                    process = Process.Start(destinationFilePath);

                    if (process != null)
                    {

                        process.Exited += (sender, args) => File.Delete(destinationFilePath);
                    }
                }
            }
            finally
            {
                // The Process handle is released on every path, including the early returns.
                process?.Dispose();
            }
        }

        /// <summary>
        /// Example: temp folder C:\Temp\ is trimmed to C:\Temp, and C:\Temp\a.pdf has parent
        /// C:\Temp, so the two match, ignoring case.
        /// </summary>
        private static bool IsDirectlyInsideFolder(string folder, string filePath)
        {
            var fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var parentFolder = Path.GetDirectoryName(Path.GetFullPath(filePath));

            return string.Equals(fullFolder, parentFolder, StringComparison.OrdinalIgnoreCase);
        }

    }
}
