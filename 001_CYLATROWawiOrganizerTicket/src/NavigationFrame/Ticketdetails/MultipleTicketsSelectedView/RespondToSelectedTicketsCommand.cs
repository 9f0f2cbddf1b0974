/*
 * Replies to every ticket in the current multi-selection: it first checks that a default output
 * channel exists, then passes the controller's stored key set to the reply UI service.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView
{
    public class RespondToSelectedTicketsCommand : CommandBase
    {
        private readonly IRespondToMultipleTicketsUiService _respondToMultipleTicketsUiController;
        private readonly EnsureOutputChannelExistsService _ensureOutputChannelExistsService;
        private readonly MultipleTicketsSelectedViewController _controller;

        internal RespondToSelectedTicketsCommand(MultipleTicketsSelectedViewController controller, IRespondToMultipleTicketsUiService respondToMultipleTicketsUiController, EnsureOutputChannelExistsService ensureOutputChannelExistsService)
        {
            _respondToMultipleTicketsUiController = respondToMultipleTicketsUiController;
            _ensureOutputChannelExistsService = ensureOutputChannelExistsService;
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            // Only the first tuple item is used; when it is false the command returns without
            // opening the reply UI.
            bool ok = _ensureOutputChannelExistsService.DefaultOutputChannelAvailable(true).Item1;
            if (!ok)
            {
                return;
            }

            // Read at execution time, so the selection most recently set on the controller is the
            // one used.
            MultipleTicketsSelectedModel currentTickets = _controller.GetCurrentSelectedTickets();
            _respondToMultipleTicketsUiController.RespondToSelectedTickets(currentTickets.Keys);
        }
    }
}
