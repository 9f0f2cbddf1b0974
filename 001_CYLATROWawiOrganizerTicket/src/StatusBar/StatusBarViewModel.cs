/*
 * Bindable status bar state made of two string properties, each storing its value and raising a
 * change notification under the property's name.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.StatusBar
{
    public class StatusBarViewModel : WawiViewModelBase
    {
        private string _ticketStatusText;
        private string _openTicketsAmount;

        public StatusBarViewModel()
        {
            // The status text starts as empty rather than null; OpenTicketsAmount keeps its null
            // default.
            TicketStatusText = string.Empty;
        }

        public string TicketStatusText
        {
            get => _ticketStatusText;
            set
            {
                _ticketStatusText = value; 
                // The name string must match the property name so that bound views refresh.
                RaisePropertyChanged("TicketStatusText");
            }
        }

        public string OpenTicketsAmount
        {
            get => _openTicketsAmount;
            set
            {
                _openTicketsAmount = value;
                RaisePropertyChanged("OpenTicketsAmount");
            }
        }
    }
}
