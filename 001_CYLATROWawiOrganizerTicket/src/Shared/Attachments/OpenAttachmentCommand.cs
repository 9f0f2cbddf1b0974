/*
 * Opens one attachment row's file on double-click. Rows without a DateiKey use their local
 * FilePath. Stored files map to a file in the temp folder named after the file and its kDatei.
 * That file is written from the file service when it is missing and reused once it exists.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Input;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
    public class OpenAttachmentCommand : CommandBase<MouseButtonEventArgs>
    {
        internal OpenAttachmentCommand(AttachmentViewModel attachmentViewModel)
        {
            CodeGuard.ArgumentNotNull(attachmentViewModel);

            AttachmentViewModel = attachmentViewModel;
        }

        private AttachmentViewModel AttachmentViewModel { get; }

        public override bool CanExecute(MouseButtonEventArgs parameter)
        {
            // Opening is offered only for shared rows.
            return AttachmentViewModel.Shared;
        }

        public override void Execute(MouseButtonEventArgs e)
        {
            // A single click has ClickCount 1 and returns here, so only a double-click (or more)
            // opens the file.
            if (e.ClickCount < 2)
            {
                return;
            }

            var filePath = AttachmentViewModel.DateiKey == null
                ? AttachmentViewModel.FilePath
                : CreateTempPath(AttachmentViewModel);

            if (filePath != null && File.Exists(filePath))
            {
                Process.Start(filePath);
            }
            else if (filePath != null)
            {
                // The file is not on disk yet, so its contents are fetched for the single
                // DateiKey, written to the path, and then started.
                var file = FileService.GetFileContents(new System.Collections.Generic.List<Data.Contracts.Keys.DateiKey>
                        {AttachmentViewModel.DateiKey}).Single()
                    .Value;
                File.WriteAllBytes(filePath, file);
                Process.Start(filePath);
            }
        }

        private string CreateTempPath(AttachmentViewModel vm)
        {
            var tempPath = Path.GetTempPath();
            // For example, name "Bericht", kDatei 42 and extension ".pdf" give "Bericht_42.pdf"
            // under the temp folder. The key keeps different files with the same name apart.
            var fileName = ToFileNameComponent(vm.FileNameWithoutExtension) + "_" +
                           vm.DateiKey.kDatei.ToString(CultureInfo.CurrentCulture) +
                           ToFileNameComponent(vm.FileExtension);
            return Path.Combine(tempPath, fileName);
        }

        private static string ToFileNameComponent(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var invalidChars = Path.GetInvalidFileNameChars();
            // Each character listed by Path.GetInvalidFileNameChars becomes '_', so "Q1:Bericht"
            // becomes "Q1_Bericht". Null or empty input is returned unchanged.
            return new string(value.Select(c => invalidChars.Contains(c) ? '_' : c).ToArray());
        }
    }
}
