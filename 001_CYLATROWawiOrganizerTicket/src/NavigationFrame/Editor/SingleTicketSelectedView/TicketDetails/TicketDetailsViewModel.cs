/*
 * Holds the bindable state of the ticket detail pane. TicketDetailsController fixes the item data
 * source, the embedded information view model and both append commands at construction, and later
 * sets the header text from its RefreshUi.
 */
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.Commands;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails.TicketInformationsView;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails
{
    public class TicketDetailsViewModel : WawiViewModelBase
    {
        private bool _isTicketEditorVisible;
        private string _headerText;

        public TicketDetailsViewModel(ObservableDataSource<TicketItemViewModel> ticketItemsDatasource,
                                      TicketInformationsViewModel ticketInformationsViewModel,
                                      AppendNoteCommand appendNoteCommand,
                                      AppendMessageCommand appendMessageCommand)
        {
            TicketInformationsViewModel = ticketInformationsViewModel;
            TicketItemsDatasource = ticketItemsDatasource;
            AppendNoteCommand = appendNoteCommand;
            AppendMessageCommand = appendMessageCommand;
        }

        public TicketInformationsViewModel TicketInformationsViewModel { get; }
        public ObservableDataSource<TicketItemViewModel> TicketItemsDatasource { get; }
        public AppendNoteCommand AppendNoteCommand { get; }
        public AppendMessageCommand AppendMessageCommand { get; }

        /// <summary>
        /// The setter is private, so only code inside this class can change this flag.
        /// </summary>
        public bool IsTicketEditorVisible
        {
            get => _isTicketEditorVisible;
            private set => SetField(ref _isTicketEditorVisible, value);
        }

        /// <summary>
        /// Written by TicketDetailsController.RefreshUi from the selected ticket's unique id; the
        /// value is stored through the base class's SetField.
        /// </summary>
        public string HeaderText
        {
            get => _headerText;
            set => SetField(ref _headerText, value);
        }
    }
}
