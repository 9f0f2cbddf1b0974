/*
 * State of the customer field. It holds the three commands, fixed at construction, and the
 * customer card currently shown, which FindCustomerController sets on commit and clears on
 * removal.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerControl
{
    using JetBrains.Annotations;
    using CYLATRO.Mvvm.Command;
    using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
    using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
    using CYLATRO.Wawi.Organizer.Ticket.Mvvm.ViewModels;

    public class FindCustomerViewModel : WawiViewModelBase
    {
        private CustomerIdentityCardViewModel _selectedCustomer;

        public FindCustomerViewModel(
            AssignCustomerByEnterCommand assignCustomerByEnterCommand,
            AssignCustomerThroughDialogCommand assignCustomerThroughDialogCommand,
            DelegateCommand removeCustomerCommand)
        {
            AssignCustomerByEnterCommand = assignCustomerByEnterCommand;
            AssignCustomerThroughDialogCommand = assignCustomerThroughDialogCommand;
            RemoveCustomerCommand = removeCustomerCommand;
        }

        /// <summary>
        /// Null means no customer is assigned. SetField notifies the view on each change, so the
        /// card appears or disappears without further calls.
        /// </summary>
        [CanBeNull]
        public CustomerIdentityCardViewModel SelectedCustomerModel
        {
            get
            {
                return _selectedCustomer;
            }

            set
            {
                SetField(ref _selectedCustomer, value);
            }
        }

        public AssignCustomerByEnterCommand AssignCustomerByEnterCommand { get; }

        public AssignCustomerThroughDialogCommand AssignCustomerThroughDialogCommand { get; }

        public DelegateCommand RemoveCustomerCommand { get; }
    }
}
