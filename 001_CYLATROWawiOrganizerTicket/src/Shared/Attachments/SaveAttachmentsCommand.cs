/*
 * Saves the selected attachment rows into a folder the user picks, with the controller loading and
 * writing their contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
    public class SaveAttachmentsCommand : CommandBase<IReadOnlyList<AttachmentViewModel>>
    {
        private readonly AttachmentsController _controller;

        internal SaveAttachmentsCommand(AttachmentsController controller)
        {
            _controller = controller;
        }

        public override bool CanExecute(IReadOnlyList<AttachmentViewModel> parameter)
        {
            // Needs a non-empty selection. After that, every row must be shared unless the
            // controller reports IsCurrentAdmin.
            if (parameter == null || parameter.IsNullOrEmpty())
            {
                return false;
            }

            return parameter.All(x => x.Shared) || _controller.IsCurrentAdmin;
        }

        public override void Execute(IReadOnlyList<AttachmentViewModel> parameter)
        {
            var selectedPath = string.Empty;
            using (var fb =
                new FolderBrowserDialog
                {
                    ShowNewFolderButton = true,
                    RootFolder = Environment.SpecialFolder.Desktop
                })
            {
                if (fb.ShowDialog() == DialogResult.OK)
                {
                    selectedPath = fb.SelectedPath;
                }
            }

            // Cancelling the dialog leaves the path empty, so nothing is saved.
            if (selectedPath == string.Empty)
            {
                return;
            }

            // One key kind is chosen for the whole selection. Message attachment keys are used
            // only when every row has one; otherwise each row's DateiKey is used. So a single row
            // without a message key makes all rows go by DateiKey.
            if (parameter.All(x => !(x.MessageAttachmentKey == null)))
            {
                _controller.LoadAttachmentContentsFromDatabaseAndSaveTo
                (
                    selectedPath,
                    parameter.Select(x => x.MessageAttachmentKey).ToList()
                );
            }
            else
            {
                _controller.LoadAttachmentContentsFromDatabaseAndSaveTo
                (
                    selectedPath,
                    parameter.Select(x => x.DateiKey).ToList()
                );
            }
        }
    }
}
