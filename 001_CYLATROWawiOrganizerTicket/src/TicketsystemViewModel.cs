/*
 * View model of the ticket system's main screen: it holds the ticket list, list filter and
 * filtering container view models as fixed children and exposes the commands that open the
 * administration dialogs. The details pane's view model, the input-channel refresh button text and
 * the enabled flag are settable through the base's SetField.
 */
namespace CYLATRO.Wawi.Organizer.Ticket
{
    using FilteringContainer;
    using Properties;
    using Ticketdetails.MultipleTicketsSelected;
    using Ticketdetails.SingleTicketSelected;
    using TicketList;
    using TicketList.FilterView;
    using Wawi.Contracts.Mvcvm.Controller;
    using Wawi.Contracts.Mvcvm.ViewModel;

    public class TicketsystemViewModel : WawiViewModelBase
    {
        private string? _inputChannelRefreshButtonContent;
        private WawiViewModelBase? _detailsViewModel;
        private bool _isEnabled;

        /// <summary>
        /// The three child view models are set once here and have no setters, so they stay the same
        /// for the screen's lifetime.
        /// </summary>
        public TicketsystemViewModel(TicketListViewModel ticketListViewModel, TicketListFilterViewModel ticketListFilterViewModel, FilteringContainerViewModel filteringContainerViewModel)
        {
            TicketListViewModel = ticketListViewModel;
            TicketListFilterViewModel = ticketListFilterViewModel;
            FilteringContainerViewModel = filteringContainerViewModel;
        }

        public TicketListViewModel TicketListViewModel { get; }

        public TicketListFilterViewModel TicketListFilterViewModel { get; }

        public FilteringContainerViewModel FilteringContainerViewModel { get; }

        /// <summary>The main screen's buttons to its administration dialogs.</summary>
        public System.Windows.Input.ICommand? OpenStatusverwaltungCommand { get; init; }

        /// <summary>
        /// Init-only and nullable: these can be supplied only in an object initializer, and stay
        /// null if left out.
        /// </summary>
        public System.Windows.Input.ICommand? OpenSignaturverwaltungCommand { get; init; }

        public System.Windows.Input.ICommand? OpenGruppensichtbarkeitenVerwaltungCommand { get; init; }

        public System.Windows.Input.ICommand? OpenPostfachVerwaltungCommand { get; init; }

        public System.Windows.Input.ICommand? OpenAnhangWhitelistCommand { get; init; }

        public string? InputChannelRefreshButtonContent
        {
            get => _inputChannelRefreshButtonContent;
            set => SetField(ref _inputChannelRefreshButtonContent, value);
        }

        /// <summary>
        /// Typed as WawiViewModelBase, so any derived view model can be shown in the details area,
        /// or null for none.
        /// </summary>
        public WawiViewModelBase? DetailsViewModel
        {
            get => _detailsViewModel;
            set => SetField(ref _detailsViewModel, value);
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { SetField(ref _isEnabled, value); }
        }
    }
}
