/*
 * Async command that marks a selection of tickets as unread through TicketsystemController and
 * awaits that call. Unlike the sibling commands, its constructor is public, and the caller
 * supplies the allowMultipleExecution value passed to AsyncCommandBase.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands
{
    public sealed class SetTicketToUnreadCommand : AsyncCommandBase<IReadOnlyCollection<TicketlisteEntity>>
    {
        private readonly TicketsystemController _controller;

        public SetTicketToUnreadCommand(TicketsystemController controller, bool allowMultipleExecution) : base(allowMultipleExecution)
        {
            _controller = controller;
        }

        /// <summary>
        /// A null or empty selection returns false; otherwise every entry must have IsInPaperbin
        /// false.
        /// </summary>
        protected override bool CanExecute(IReadOnlyCollection<TicketlisteEntity>? parameter)
        {
            if (parameter is not null && parameter.Any())
            {
                return parameter.All(x => x.IsInPaperbin == false);
            }

            return false;
        }

        public override async Task ExecuteAsync(IReadOnlyCollection<TicketlisteEntity>? parameter, CancellationToken cancellationToken = default)
        {
            // parameter! assumes a non-null selection; a null value here would throw in ToList.
            await _controller.SetTicketsToUnreadAsync(parameter!.ToList()).ConfigureAwait(false);
        }
    }
}
