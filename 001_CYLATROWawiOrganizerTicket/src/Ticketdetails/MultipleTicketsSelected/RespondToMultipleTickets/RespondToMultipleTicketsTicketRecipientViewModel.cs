/*
 * One ticket row in the multi-response dialog: title, key, the channels the ticket can be answered
 * over, the chosen channel and a check box state. Only SelectedResponseChannel and IsChecked raise
 * change notification through SetField; the other members are fixed at construction.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using System.Collections.ObjectModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets
{
    public class RespondToMultipleTicketsTicketRecipientViewModel : WawiViewModelBase
    {
        private ResponseChannelViewModel _selectedResponseChannel;
        /// <summary>
        /// Rows start checked.
        /// </summary>
        private bool _isChecked = true;

        public RespondToMultipleTicketsTicketRecipientViewModel(string ticketTitle,
            ObservableCollection<ResponseChannelViewModel> responseChannels,
            ResponseChannelViewModel selectedResponseChannel,
            TicketKey key)
        {
            TicketTitle = ticketTitle;
            ResponseChannels = responseChannels;
            // The dialog controller's OnInitialize later swaps this for the same-key entry in
            // ResponseChannels, so the instance passed here need not be one from the list.
            SelectedResponseChannel = selectedResponseChannel;
            Key = key;
        }

        public string TicketTitle { get; }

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
