/*
 * Saves the selected attachments into a folder the user picks. The command is enabled for a
 * non-empty list when every item is shared or the current user is admin. After the folder dialog,
 * the controller loads the contents and writes them to that folder.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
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
            if (parameter.IsNullOrEmpty())
            {
                return false;
            }

            return parameter.All(x => x.Shared) || _controller.IsCurrentAdmin;
        }

        public override void Execute(IReadOnlyList<AttachmentViewModel> parameter)
        {
            var folderPath = string.Empty;
            using (var folderBrowserDialog = new FolderBrowserDialog
                   {
                       ShowNewFolderButton = true,
                       RootFolder = System.Environment.SpecialFolder.Desktop,
                   })
            {
                var dlgResult = folderBrowserDialog.ShowDialog() == DialogResult.OK;
                if (dlgResult)
                {
                    folderPath = folderBrowserDialog.SelectedPath;
                }
            }

            // Cancelling the dialog leaves the path empty, and nothing is saved.
            if (folderPath == string.Empty)
            {
                return;
            }

            // Message attachment keys are used only if every item has one; if even one item lacks
            // it, DateiKey is used for all items. For example, one stored item and one local-file
            // item take the DateiKey branch.
            if (parameter.All(x => x.MessageAttachmentKey != null))
            {
                _controller.LoadAttachmentContentsFromDatabaseAndSaveTo(folderPath, parameter.Select(x => x.MessageAttachmentKey).ToList());
            }
            else
            {
                _controller.LoadAttachmentContentsFromDatabaseAndSaveTo(folderPath, parameter.Select(x => x.DateiKey).ToList());
            }
        }
    }
}
