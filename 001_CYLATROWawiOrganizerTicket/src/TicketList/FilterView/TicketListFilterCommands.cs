/*
 * Bundles the filter view's five commands into one view model so the view can bind to them from a
 * single object. The constructor hands the same TicketListFilterController to every command, so
 * each forwards to one controller instance. The properties are get-only and set once, and the
 * internal constructor limits creation to this assembly.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.FilterView
{
    public sealed class TicketListFilterCommands : WawiViewModelBase
    {
        internal TicketListFilterCommands(TicketListFilterController controller)
        {
            SortingDirectionSelectedCommand = new SortingDirectionSelectedCommand(controller);
            SortingColumnSelectedCommand = new SortingColumnSelectedCommand(controller);
            ClearFilterStringCommand = new ClearFilterStringCommand(controller);
            AcceptFilterStringCommand = new AcceptFilterStringCommand(controller);
            AcceptQuickFilterSettingsCommand = new AcceptQuickFilterSettingsCommand(controller);
        }

        public AcceptQuickFilterSettingsCommand AcceptQuickFilterSettingsCommand
        {
            get;
        }

        public ClearFilterStringCommand ClearFilterStringCommand
        {
            get;
        }

        public AcceptFilterStringCommand AcceptFilterStringCommand
        {
            get;
        }

        public SortingDirectionSelectedCommand SortingDirectionSelectedCommand
        {
            get;
        }

        public SortingColumnSelectedCommand SortingColumnSelectedCommand
        {
            get;
        }
    }
}
