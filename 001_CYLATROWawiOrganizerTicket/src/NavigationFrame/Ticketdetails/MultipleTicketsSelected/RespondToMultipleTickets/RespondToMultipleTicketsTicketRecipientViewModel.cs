/*
 * One recipient row in the multi-ticket answer dialog. It holds the ticket's title and key, the
 * channels the ticket can be answered through, and the selected channel. The title, channel list
 * and key are fixed after construction. Only SelectedResponseChannel and IsChecked can change, and
 * both are set through SetField.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using System.Collections.ObjectModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets
{
    public class RespondToMultipleTicketsTicketRecipientViewModel : WawiViewModelBase
    {
        private ResponseChannelViewModel _selectedResponseChannel;

        /// <summary>
        /// New rows start checked.
        /// </summary>
        private bool _isChecked = true;
        public RespondToMultipleTicketsTicketRecipientViewModel(string ticketTitle, ObservableCollection<ResponseChannelViewModel> responseChannels, ResponseChannelViewModel selectedResponseChannel, TicketKey key)
        {
            TicketTitle = ticketTitle;
            ResponseChannels = responseChannels;
            SelectedResponseChannel = selectedResponseChannel;
            Key = key;
        }

        public string TicketTitle { get; }

        /// <summary>
        /// The collection instance passed in is kept. The dialog controller's OnInitialize searches
        /// it to re-select the channel whose key matches the current selection.
        /// </summary>
        public ObservableCollection<ResponseChannelViewModel> ResponseChannels { get; }

        public TicketKey Key { get; }

        public ResponseChannelViewModel SelectedResponseChannel
        {
            get => _selectedResponseChannel;
            set => SetField(ref _selectedResponseChannel, value);
        }

        public bool IsChecked
        {
            get => _isChecked;
            set => SetField(ref _isChecked, value);
        }

    }
}
