/*
 * Wraps the customer picker content controller in a dialog with an OK and a Cancel button and
 * header texts. OK carries a ConfirmAttachCustomerInformationToTicketCommand bound to the content
 * controller, and the caller reads its SelectedCustomer after the dialog closes; Cancel has no
 * command. The content controller's Submit event, raised on a row double-click, is routed to the
 * first dialog command, so a double-click acts like pressing OK. SelectCustomer and
 * SetSearchString pass straight through to the content controller.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachCustomerInformationToTicket
{
    using System;
    using CYLATRO.Wawi.Contracts.Windows.Dialog;
    using CYLATRO.Wawi.Organizer.Ticket.Core;

    public class AttachCustomerInformationToTicketDialogController :
        DialogController<AttachCustomerInformationToTicketController>
    {
        private readonly AttachCustomerInformationToTicketController _contentController;

        public AttachCustomerInformationToTicketDialogController(
            AttachCustomerInformationToTicketController contentController) : base(contentController)
        {
            _contentController = contentController;
            _contentController.Submit += OnSubmit;

            // OnSubmit runs DialogCommands[0], so the OK entry must stay first in this array and
            // no other command may be inserted ahead of it.
            DialogCommands.AddRange(
                new[]
                    {
                        new DialogCommandViewModel(
                            Contracts.Properties.Resources.CommonButton_Ok_WithHotKey,
                            new ConfirmAttachCustomerInformationToTicketCommand(_contentController),
                            DialogResult.Ok),
                        new DialogCommandViewModel(
                            Contracts.Properties.Resources.CommonButton_Abbrechen_WithHotkey,
                            result: DialogResult.Cancel)
                    });

            SetHeaderInformations();
        }

        public void SelectCustomer(CustomerViewModel preselectedCustomerInformationToTicket)
        {
            _contentController.SelectCustomer(preselectedCustomerInformationToTicket);
        }

        internal void SetSearchString(string searchString)
        {
            _contentController.SetSearchString(searchString);
        }

        private void OnSubmit(object sender, EventArgs e)
        {
            // Runs the command of the first dialog entry, which is the OK button added in the
            // constructor.
            DialogCommands[0].Command.Execute(null);
        }

        private void SetHeaderInformations()
        {
            // Title and subtitle come from the module's resource texts.
            HeaderInformation.Title = CYLATRO_Wawi_Organizer_Ticket.KundeninfosAnpassenDialog_Titel;
            HeaderInformation.SubTitle = CYLATRO_Wawi_Organizer_Ticket.KundeninfosAnpassenDialog_Subtitel;
            // No link when the resource text is not an absolute URI.
            HeaderInformation.DocumentationLink = Uri.TryCreate(CYLATRO_Wawi_Organizer_Ticket.KundeninfosAnpassenDialog_Dokulink, UriKind.Absolute, out var doku) ? doku : null;
        }
    }
}
