/*
 * Defines the commands of the single-ticket view: cancel and reset forward straight to
 * SingleTicketSelectedController, while SaveCommand wraps an asynchronous delegate. Their
 * constructors are internal, so only this assembly can create them.
 */
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView;

// ReSharper disable once CheckNamespace
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView

{
    using System;
    using System.Threading.Tasks;
    using DevExpress.Mvvm;
    using CYLATRO.Mvvm.Command;

    public class CancelMessageCommand : CommandBase
    {
        private readonly SingleTicketSelectedController _controller;

        internal CancelMessageCommand(SingleTicketSelectedController controller)
        {
            _controller = controller;
        }

        /// <summary>
        /// The command parameter is ignored; the controller decides what cancelling does.
        /// </summary>
        public override void Execute(object parameter)
        {
            _controller.Cancel();
        }
    }

    public class ResetCommand : CommandBase
    {
        private readonly SingleTicketSelectedController _controller;

        internal ResetCommand(SingleTicketSelectedController controller)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            _controller.DropCurrentVisibleDraftAndShowTicketItems();
        }
    }

    public class SaveCommand : AsyncCommand
    {
        /// <summary>
        /// Adds nothing to DevExpress's AsyncCommand; the passed delegate supplies the whole save
        /// operation.
        /// </summary>
        internal SaveCommand(Func<Task> executeMethod) : base(executeMethod)
        {
        }
    }
}
