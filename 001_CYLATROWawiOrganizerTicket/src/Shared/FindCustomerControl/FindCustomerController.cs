/*
 * Drives a customer field: the user either types a value and presses Enter or opens the picker
 * dialog. The chosen CustomerModel is shown as an identity card in the view model and passed to an
 * optional callback. Enter first tries an exact lookup by id and falls back to the dialog,
 * pre-filled with the typed text. A new dialog controller is built on each call, and its close
 * callback commits the selection only when OK was chosen and a row was selected, then disposes
 * that controller.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerControl
{
    using System;
    using JetBrains.Annotations;
    using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
    using CYLATRO.Wawi.Contracts.Windows.Dialog;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
    using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
    using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachCustomerInformationToTicket;

    public class FindCustomerController : WawiContentControllerBase<FindCustomerViewModel>
    {
        private readonly IDialogWindowService _dialogWindowService;
        private readonly ICustomerService _customerService;
        /// <summary>
        /// Optional; when it is null, committing a customer only updates the shown card.
        /// </summary>
        private readonly Action<CustomerModel> _postCommitAction;

        public FindCustomerController(
            IDialogWindowService dialogWindowService,
            ICustomerService customerService,
            Action<CustomerModel> postCommitAction = null)
        {
            _dialogWindowService = dialogWindowService;
            _customerService = customerService;
            _postCommitAction = postCommitAction;

            ViewModel = new FindCustomerViewModel(
                new AssignCustomerByEnterCommand(this),
                new AssignCustomerThroughDialogCommand(this),
                new RemoveCustomerCommand(this));
        }

        internal void AssignCustomerByEnter(string searchString)
        {
            // For example, "1042" matching a customer id commits that customer directly, while
            // "Lee" with no id match opens the dialog already searching for "Lee".
            var customer =
                _customerService.GetCustomerById(searchString);
            if (customer != null)
            {
                CommitCustomer(customer);
            }
            else
            {
                AssignCustomerThroughDialog(searchString);
            }
        }

        internal void AssignCustomerThroughDialog(string searchString = null)
        {
            var dialogController =
                ControllerBuilder.CreateControllerOfType<AttachCustomerInformationToTicketDialogController>();

            // A null string skips the preset, so the dialog keeps the full list its content
            // controller loaded at construction.
            if (searchString != null)
            {
                dialogController.SetSearchString(searchString);
            }

            Action<IDialogCommandViewModel> closedAction = result =>
                {
                    {
                        // Cancel has no command, so the pattern check fails and nothing is
                        // committed; the dialog controller is disposed on every close path.
                        if (result.Command is ConfirmAttachCustomerInformationToTicketCommand command
                            && command.SelectedCustomer != null)
                        {
                            var selectedCustomer = command.SelectedCustomer.GetModel();
                            CommitCustomer(selectedCustomer);
                        }

                        dialogController.Dispose();
                    }
                };

            _dialogWindowService.Show(dialogController, null, closedAction);
        }

        private void CommitCustomer(CustomerModel newCustomer)
        {
            SetUiData(newCustomer);
            _postCommitAction?.Invoke(newCustomer);
        }

        private void SetUiData(CustomerModel customer)
        {
            var customerViewModel =
                new CustomerIdentityCardViewModel(customer);

            ViewModel.SelectedCustomerModel = customerViewModel;
        }

        /// <summary>
        /// Clears only the shown card; the post-commit callback is not invoked.
        /// </summary>
        internal void RemoveCurrentlyAssignedCustomer()
        {
            ViewModel.SelectedCustomerModel = null;
        }

        /// <summary>
        /// Updates only the shown card; unlike CommitCustomer, it does not invoke the post-commit
        /// callback.
        /// </summary>
        internal void SetCustomer([NotNull] CustomerModel customerViewModel)
        {
            SetUiData(customerViewModel);
        }
    }
}
