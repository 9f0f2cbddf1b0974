/*
 * Async command that applies the status given as its parameter to the ticket list's current
 * selection. Both the guard and the update are delegated to TicketListController, so the command
 * acts on the controller's selection rather than on a passed-in ticket collection.
 */
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands
{
    public sealed class SetStatusCommand : AsyncCommandBase<StatusViewModel>
    {
        private readonly TicketListController _controller;

        internal SetStatusCommand(TicketListController controller) : base(false)
        {
            _controller = controller;
        }

        /// <summary>
        /// Ignores the parameter; the result depends only on the controller's current selection.
        /// </summary>
        protected override bool CanExecute(StatusViewModel? parameter)
        {
            return _controller.AreAllSelectedItemsNotInPaperbin();
        }

        public override async Task ExecuteAsync(StatusViewModel? parameter, CancellationToken cancellationToken = default)
        {
            // A null parameter is forwarded to the controller unchanged.
            await _controller.UpdateStatusOnSelectedItemsAsync(parameter).ConfigureAwait(false);
        }
    }
}
