/*
 * Opens an attachment with the system's default handler on a double click. A local attachment
 * without a DateiKey opens straight from FilePath. A stored one is written to a temp-folder file
 * named from its name and key, and its contents are fetched through FileService only when that
 * file is not there yet. The command is enabled only while the attachment is shared.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Input;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
{
    public class OpenAttachmentCommand : CommandBase<MouseButtonEventArgs>
    {
        internal OpenAttachmentCommand(AttachmentViewModel attachmentViewModel)
        {
            attachmentViewModel.ArgumentNotNull(nameof(attachmentViewModel));

            AttachmentViewModel = attachmentViewModel;
        }

        private AttachmentViewModel AttachmentViewModel { get; }

        public override bool CanExecute(MouseButtonEventArgs parameter)
        {
            return AttachmentViewModel.Shared;
        }

        public override void Execute(MouseButtonEventArgs e)
        {
            // Single clicks return early; only a ClickCount of 2 or more opens the file.
            if (e.ClickCount < 2)
            {
                return;
            }

            var tempEditPath = AttachmentViewModel.DateiKey == null // if we have a local copy of the attachment we can just open it
                ? AttachmentViewModel.FilePath
                : CreateTempPath(AttachmentViewModel);
            // An existing temp file is reused as it is, without reading the contents again.
            var fileExists = tempEditPath != null && File.Exists(tempEditPath);
            if (fileExists)
            {
                Process.Start(tempEditPath);
            }
            else if (tempEditPath != null)
            {
                var attachmentDictCon = FileService.GetFileContents(new List<DateiKey> { AttachmentViewModel.DateiKey! });
                // Single throws unless exactly one entry came back for the one requested key.
                var binaryContent = attachmentDictCon.Single().Value;

                // auf der Festplatte muss es real vorhanden sein, damit Process.Start(pfad) vorhanden ist:
                File.WriteAllBytes(tempEditPath, binaryContent);
                Process.Start(tempEditPath);
            }
        }

        private string CreateTempPath(AttachmentViewModel vm)
        {
            var tempDir = Path.GetTempPath();
            var invalidChars = Path.GetInvalidFileNameChars();
            // For example, the name Rechnung with kFile 42 and extension .pdf gives
            // Rechnung_42.pdf, and every invalid file name character becomes an underscore.
            var fileName = string.Concat((vm.FileNameWithoutExtension + "_" + vm.DateiKey!.kFile + vm.FileExtension)
                .Select(c => invalidChars.Contains(c) ? '_' : c));
            var tempFilePath = Path.Combine(tempDir, fileName);

            return tempFilePath;
        }
    }
}
