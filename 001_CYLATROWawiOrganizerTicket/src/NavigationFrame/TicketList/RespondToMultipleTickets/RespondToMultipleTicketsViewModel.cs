/*
 * State of the multi-ticket reply dialog: the subject and text, the recipient rows, the available
 * statuses, the chosen status, and whether to apply that status after replying. The edited values
 * raise change notification through SetField. The constructor registers the rules that require a
 * subject and a text.
 */
using System.Collections.ObjectModel;

using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Shared;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.RespondToMultipleTickets
{
    public class RespondToMultipleTicketsViewModel : WawiViewModelBase
    {
        private string _responseText;
        private string _responseSubject;
        private TicketStatusViewModel _selectedStatus;
        private bool _updateStatusAfterwards;

        /// <summary>
        /// Both collections are created once and never replaced. The dialog controller fills them
        /// with AddRange, so bindings keep working on the same instances.
        /// </summary>
        public ObservableCollection<RespondToMultipleTicketsTicketRecipientViewModel> TicketRecipients { get; } = new ObservableCollection<RespondToMultipleTicketsTicketRecipientViewModel>();

        public ObservableCollection<TicketStatusViewModel> AvailableStatuses { get; } = new ObservableCollection<TicketStatusViewModel>();

        public RespondToMultipleTicketsViewModel()
        {
            // With both rules in place, a blank dialog produces two errors, one for the text and
            // one for the subject, so it cannot pass ValidateDialog.
            Validator.ValidationRules.Add(new ContentValidationRule());
            Validator.ValidationRules.Add(new SubjectValidationRule());
        }

        public string ResponseText
        {
            get => _responseText;
            set => SetField(ref _responseText, value);
        }

        public string ResponseSubject
        {
            get => _responseSubject;
            set => SetField(ref _responseSubject, value);
        }

        public TicketStatusViewModel SelectedStatus
        {
            get => _selectedStatus;
            set => SetField(ref _selectedStatus, value);
        }

        public bool UpdateStatusAfterwards
        {
            get => _updateStatusAfterwards;
            set => SetField(ref _updateStatusAfterwards, value);
        }
    }
}
