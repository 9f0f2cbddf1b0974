/*
 * Command that, on every execution, calls OpenStatusverwaltungDialog on the TicketsystemController
 * passed to its constructor, ignoring the command parameter.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    public class OpenStatusverwaltungCommand : CommandBase
    {
        private readonly TicketsystemController _controller;

        public OpenStatusverwaltungCommand(TicketsystemController controller) : base(null)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            _controller.OpenStatusverwaltungDialog();
        }
    }
}
