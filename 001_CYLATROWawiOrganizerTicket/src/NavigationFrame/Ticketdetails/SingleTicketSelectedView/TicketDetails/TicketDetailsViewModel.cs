/*
 * Holds the bindable state of the ticket detail view. Sub view models and append commands are set
 * once in the constructor, while the header, item list and panel visibility are settable
 * properties that notify bindings through SetField.
 */
using System.Collections.ObjectModel;
using System.Windows;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.Commands;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.RecentMetadata;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.TicketInformationsView;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
    public class TicketDetailsViewModel : WawiViewModelBase
    {
        private bool _isTicketEditorVisible;
        private string _headerText;
        /// <summary>
        /// The controller replaces this collection as a whole, and SetField then tells the binding
        /// about the new instance.
        /// </summary>
        private ObservableCollection<TicketItemViewModel> _ticketItemsDatasource;
        private Visibility _recentMetadataVisibility;

        public TicketDetailsViewModel(
            TicketInformationsViewModel ticketInformationsViewModel,
            AppendNoteCommand appendNoteCommand,
            AppendMessageCommand appendMessageCommand,
            AppendTelefonatCommand appendTelefonatCommand,
            RecentMetadataViewModel recentMetadataViewModel
        )
        {
            TicketInformationsViewModel = ticketInformationsViewModel;
            AppendNoteCommand = appendNoteCommand;
            AppendMessageCommand = appendMessageCommand;
            AppendTelefonatCommand = appendTelefonatCommand;
            RecentMetadataViewModel = recentMetadataViewModel;
        }

        public TicketInformationsViewModel TicketInformationsViewModel { get; }

        public ObservableCollection<TicketItemViewModel> TicketItemsDatasource
        {
            get => _ticketItemsDatasource;
            set => SetField(ref _ticketItemsDatasource, value);
        }

        public AppendNoteCommand AppendNoteCommand { get; }
        public AppendTelefonatCommand AppendTelefonatCommand { get; }
        public AppendMessageCommand AppendMessageCommand { get; }

        public bool IsTicketEditorVisible
        {
            get => _isTicketEditorVisible;
            // The setter is private, so only this class can change the editor's visibility.
            private set => SetField(ref _isTicketEditorVisible, value);
        }

        public string HeaderText
        {
            get => _headerText;
            set => SetField(ref _headerText, value);
        }

        public RecentMetadataViewModel RecentMetadataViewModel { get; }

        /// <summary>
        /// Starts as Visibility.Visible, the enum's default value, until the controller sets it for
        /// a ticket.
        /// </summary>
        public Visibility RecentMetadataVisibility
        {
            get => _recentMetadataVisibility;
            set => SetField(ref _recentMetadataVisibility, value);
        }
    }
}
