/*
 * Holds one row of the multi-ticket response dialog: a ticket's title and key, the response
 * channels offered for it, the chosen channel and whether the row is ticked.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using System.Collections.ObjectModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView.RespondToMultipleTickets
{
    public class RespondToMultipleTicketsTicketRecipientViewModel : WawiViewModelBase
    {
        private ResponseChannelViewModel _selectedResponseChannel;
        /// <summary>
        /// A new row starts ticked until the user clears its box.
        /// </summary>
        private bool _isChecked = true;

        public RespondToMultipleTicketsTicketRecipientViewModel(
            string ticketTitle, 
            ObservableCollection<ResponseChannelViewModel> responseChannels, 
            ResponseChannelViewModel selectedResponseChannel,
            TicketKey key)
        {
            TicketTitle = ticketTitle;
            ResponseChannels = responseChannels;
            SelectedResponseChannel = selectedResponseChannel;
            Key = key;
        }

        public string TicketTitle { get; }

        public ObservableCollection<ResponseChannelViewModel> ResponseChannels { get; }

        public ResponseChannelViewModel SelectedResponseChannel
        {
            get => _selectedResponseChannel;
            // SetField from the base class stores the value; the chosen channel and the tick box
            // are the only members that can change after construction.
            set => SetField(ref _selectedResponseChannel, value);
        }

        public bool IsChecked
        {
            get => _isChecked;
            set => SetField(ref _isChecked, value);
        }

        public TicketKey Key { get; }
    }
}
