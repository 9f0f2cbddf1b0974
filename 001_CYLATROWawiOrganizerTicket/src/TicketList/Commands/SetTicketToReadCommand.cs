/*
 * Marks a selection of tickets as read by handing them to TicketsystemController. The command is
 * enabled only for a non-empty selection that holds no paper bin ticket.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands
{
    public sealed class SetTicketToReadCommand : CommandBase<IReadOnlyCollection<TicketlisteEntity>>
    {
        private readonly TicketsystemController _controller;

        internal SetTicketToReadCommand(TicketsystemController controller) : base(default)
        {
            _controller = controller;
        }

        /// <summary>
        /// The null-forgiving operator relies on CanExecute having rejected a null selection.
        /// ToList gives the controller a List built from the selection.
        /// </summary>
        public override void Execute(IReadOnlyCollection<TicketlisteEntity>? parameter)
        {
            _controller.SetTicketsToReadAsync(parameter!.ToList()).ConfigureAwait(false);
        }

        /// <summary>
        /// A null or empty selection returns false; otherwise every entry must have IsInPaperbin
        /// false.
        /// </summary>
        public override bool CanExecute(IReadOnlyCollection<TicketlisteEntity>? parameter)
        {
            if (parameter is not null && parameter.Any())
            {
                return parameter.All(x => x.IsInPaperbin == false);
            }

            return false;
        }
    }
}
