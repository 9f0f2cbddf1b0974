/*
 * Responds to every ticket the controller currently has selected and then announces the change.
 * Execute reads the list at call time and hands only the ticket keys to the response service.
 * Afterwards it publishes a TicketsChangedCompletelyMessage on the message hub, carrying the full
 * ticket objects.
 */
using Easy.MessageHub;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.MessageBusEvents;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.MultipleTicketsSelectedView
{
    public class RespondToSelectedTicketsCommand : CommandBase
    {
        private readonly IRespondToMultipleTicketsWithUiService _respondToMultipleTicketsWithUiController;
        private readonly IMessageHub _publisher;
        private readonly MultipleTicketsSelectedViewController _controller;

        internal RespondToSelectedTicketsCommand(MultipleTicketsSelectedViewController controller, IRespondToMultipleTicketsWithUiService respondToMultipleTicketsWithUiController, IMessageHub publisher)
        {
            _respondToMultipleTicketsWithUiController = respondToMultipleTicketsWithUiController;
            _publisher = publisher;
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            var selectedTickets = _controller.GetCurrentlySelectedTickets();
            _respondToMultipleTicketsWithUiController.RespondToSelectedTickets(
                selectedTickets.Select(x => x.Key).ToList());
            // Published after the service call with the same list, even when that list is empty.
            _publisher.Publish(new TicketsChangedCompletelyMessage(selectedTickets));
        }
    }
}
