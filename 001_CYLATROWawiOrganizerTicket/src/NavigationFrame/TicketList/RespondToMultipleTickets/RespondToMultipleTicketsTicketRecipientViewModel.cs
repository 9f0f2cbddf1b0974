/*
 * One row of the multi-ticket reply dialog: a ticket's title and key, the response channels
 * offered for it, the selected channel, and whether the ticket takes part in the reply.
 * SelectedResponseChannel and IsChecked raise change notification through SetField.
 */
using System.Collections.ObjectModel;

using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.RespondToMultipleTickets
{
    public class RespondToMultipleTicketsTicketRecipientViewModel : WawiViewModelBase
    {
        private ResponseChannelViewModel _selectedResponseChannel;
        /// <summary>
        /// Starts true, so every ticket is included unless the user unchecks it. GetDialogResult
        /// keeps only checked rows.
        /// </summary>
        private bool _isChecked = true;

        public RespondToMultipleTicketsTicketRecipientViewModel(string ticketTitle, ObservableCollection<ResponseChannelViewModel> responseChannels,
            ResponseChannelViewModel selectedResponseChannel, TicketKey key)
        {
            TicketTitle = ticketTitle;
            // The passed collection is stored as given, not copied, so channels added by the combo
            // box behavior also appear in the caller's collection.
            ResponseChannels = responseChannels;
            SelectedResponseChannel = selectedResponseChannel;
            Key = key;
        }

        public string TicketTitle { get; }

        public ObservableCollection<ResponseChannelViewModel> ResponseChannels { get; }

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

        public TicketKey Key { get; }
    }
}
