/*
 * Exposes the commands of the customer-search control and the name of the chosen customer.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerControl
{
    public class FindCustomerViewModel : WawiViewModelBase
    {
        private CustomerIdentityCardViewModel _selectedCustomerModel;

        public FindCustomerViewModel(AssignCustomerByEnterCommand assignCustomerByEnterByEnterCommand, AssignCustomerThroughDialogCommand customerCommand, RemoveCustomerCommand removeCustomerCommand)
        {
            AssignCustomerByEnterByEnterCommand = assignCustomerByEnterByEnterCommand;
            AssignCustomerThroughDialogCommand = customerCommand;
            RemoveCustomerCommand = removeCustomerCommand;
        }

        public AssignCustomerByEnterCommand AssignCustomerByEnterByEnterCommand { get; }

        public AssignCustomerThroughDialogCommand AssignCustomerThroughDialogCommand { get; }

        public RemoveCustomerCommand RemoveCustomerCommand { get; }

        /// <summary>
        /// The setter raises a change only for CustomerName, not for SelectedCustomerModel itself.
        /// It raises it even when the value is unchanged.
        /// </summary>
        public CustomerIdentityCardViewModel SelectedCustomerModel
        {
            get => _selectedCustomerModel;
            set
            {
                _selectedCustomerModel = value;
                RaisePropertyChanged(nameof(CustomerName));
            }
        }

        /// <summary>
        /// Null while no customer is selected.
        /// </summary>
        public string CustomerName => SelectedCustomerModel?.FullCustomerName;
    }
}
