/*
 * Dialog wrapper around the recipient input content controller. It builds the Ok and Cancel
 * buttons, passes the editor type, label and header texts through, and exposes the entered value
 * as NewValue for the caller to read.
 */
using CYLATRO.Wawi.Contracts.Windows.Dialog;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.OutputChannelRecipientInput
{
    public sealed class OutputChannelRecipientInputViewDialogController : DialogController<OutputChannelRecipientInputViewController>
    {
        #region Constructor

        public OutputChannelRecipientInputViewDialogController(OutputChannelRecipientInputViewController contentController) : base(contentController)
        {
            // The content controller's NewValueIsValid is passed as the Ok button's check, and
            // that check shows its own error message when validation fails.
            ConfirmCommand = new DialogCommandViewModel(CYLATRO.Wawi.Contracts.Properties.Resources.CommonButton_Ok_WithHotKey, contentController.NewValueIsValid, null, DialogResult.Ok);
            CancelCommand = new DialogCommandViewModel(CYLATRO.Wawi.Contracts.Properties.Resources.CommonButton_Abbrechen_WithHotkey, null, DialogResult.Cancel);
            DialogCommands.AddRange(new[]
            {
                ConfirmCommand,
                CancelCommand
            });
        }

        #endregion

        public void SetEditorToDisplay(EditorType type)
        {
            DialogContentController.SetEditorToDisplay(type);
        }

        public void SetTextEditLabel(string editorOfLabel)
        {
            DialogContentController.SetTextEditLabel(editorOfLabel);
        }

        public void SetHeaderInformations(string title, string subTitle, string docuLink)
        {
            HeaderInformation.Title = title;
            HeaderInformation.SubTitle = subTitle;
            // The documentation link is set only for a non-blank string; otherwise the previous
            // link stays untouched. A string that is not an absolute URI makes the Uri constructor
            // throw.
            if (!string.IsNullOrWhiteSpace(docuLink))
            {
                HeaderInformation.DocumentationLink = new System.Uri(docuLink);
            }
        }

        public DialogCommandViewModel CancelCommand { get; }

        public DialogCommandViewModel ConfirmCommand { get; }

        /// <summary>
        /// Reads directly from the content view model, so it returns whatever the editor last wrote
        /// to Value.
        /// </summary>
        public object NewValue => DialogContentController.ViewModel.Value;
    }
}
