/*
 * Wraps the agent quick selection content in a dialog and fills the dialog header from resources
 * when it is built. The OK button runs the confirm command, and the Cancel button carries no
 * command.
 */
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Contracts.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.AgentQuickSelection
{
    public class AgentQuickSelectionDialogController : DialogController<AgentQuickSelectionController>
    {
        private readonly AgentQuickSelectionController _contentController;

        public AgentQuickSelectionDialogController(AgentQuickSelectionController contentController)
            : base(contentController)
        {
            _contentController = contentController;
            // The command's CanExecute requires exactly one selected agent, and its Execute closes
            // the content controller.
            var confirmAgentQuickSelectionCommand = new ConfirmAgentQuickSelectionCommand(contentController);

            DialogCommands.AddRange(new[]
            {
                new DialogCommandViewModel(Resources.CommonButton_Ok_WithHotKey,
                    confirmAgentQuickSelectionCommand,
                    DialogResult.Ok),
                new DialogCommandViewModel(Resources.CommonButton_Abbrechen_WithHotkey, null, DialogResult.Cancel)
            });

            SetHeaderInformations();
        }

        private void SetHeaderInformations()
        {
            HeaderInformation.Title = CYLATRO_Wawi_Organizer_Ticket.AgentAuswaehlenDialog_Titel;
            HeaderInformation.SubTitle = CYLATRO_Wawi_Organizer_Ticket.AgentAuswaehlenDialog_Subtitel;
            // System.Uri throws a UriFormatException if the resource text is not a valid absolute
            // URI.
            HeaderInformation.DocumentationLink = new System.Uri(CYLATRO_Wawi_Organizer_Ticket.AgentAuswaehlenDialog_Dokulink);
        }
    }
}
