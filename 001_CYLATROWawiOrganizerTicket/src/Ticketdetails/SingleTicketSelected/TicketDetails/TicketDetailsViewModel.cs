/*
 * Holds the bindable state of one ticket's detail pane: child view models for ticket information
 * and recent metadata, three append commands, the list of ticket items, the currently shown
 * message, editor visibility, header text and metadata visibility. The get-only members are fixed
 * in the constructor. The mutable properties are never assigned inside this class and are set by
 * other code. Each of them goes through SetField of WawiViewModelBase, so bound views receive the
 * change.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Input;
    using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
    using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.RecentMetadata;
    using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;

    public sealed class TicketDetailsViewModel : WawiViewModelBase
    {
        private bool _isTicketEditorVisible;
        private string _headerText;
        private ObservableCollection<TicketItemViewModel> _ticketItemsDatasource;
        private Visibility _recentMetadataVisibility;
        private MessageDisplayViewModel _currentVisibleMessage;

        public TicketDetailsViewModel(
            TicketInformationsViewModel ticketInformationsViewModel,
            TicketDetailsCommands ticketDetailsCommands,
            RecentMetadataViewModel recentMetadataViewModel)
        {
            this.TicketInformationsViewModel = ticketInformationsViewModel;
            // The commands are read out of ticketDetailsCommands once, so later changes to that
            // object's command properties are not seen here.
            this.AppendNoteCommand = ticketDetailsCommands.AppendNoteCommand;
            this.AppendMessageCommand = ticketDetailsCommands.AppendMessageCommand;
            this.AppendTelefonatCommand = ticketDetailsCommands.AppendTelefonatCommand;
            this.RecentMetadataViewModel = recentMetadataViewModel;
        }

        public TicketInformationsViewModel TicketInformationsViewModel { get; }
        public ICommand AppendNoteCommand { get;}
        public ICommand AppendTelefonatCommand { get;}
        public ICommand AppendMessageCommand { get;}
        public RecentMetadataViewModel RecentMetadataViewModel { get;}

        /// <summary>
        /// Replacing the whole collection raises this property's change notification, while adding
        /// or removing items is reported only by the ObservableCollection's own events.
        /// </summary>
        public ObservableCollection<TicketItemViewModel> TicketItemsDatasource
        {
            get => this._ticketItemsDatasource;
            set => this.SetField(ref this._ticketItemsDatasource, value);
        }

        public MessageDisplayViewModel CurrentVisibleMessage
        {
            get => this._currentVisibleMessage;
            set => this.SetField(ref this._currentVisibleMessage, value);
        }

        public bool IsTicketEditorVisible
        {
            get => this._isTicketEditorVisible;
            set => this.SetField(ref this._isTicketEditorVisible, value);
        }

        public string HeaderText
        {
            get => this._headerText;
            set => this.SetField(ref this._headerText, value);
        }

        /// <summary>
        /// Until something assigns it, this holds Visibility.Visible, which is the enum's default
        /// value.
        /// </summary>
        public Visibility RecentMetadataVisibility
        {
            get => this._recentMetadataVisibility;
            set => this.SetField(ref this._recentMetadataVisibility, value);
        }
    }
}
