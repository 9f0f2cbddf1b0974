/*
 * Command that, on every execution, calls OpenSignaturVerwaltung on the TicketsystemController
 * passed to its constructor, ignoring the command parameter.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    public class OpenSignaturverwaltungCommand : CommandBase
    {
        private readonly TicketsystemController _controller;


        public OpenSignaturverwaltungCommand(TicketsystemController controller) : base(null)
        {
            _controller = controller;
        }


        public override void Execute(object parameter)
        {
            _controller.OpenSignaturVerwaltung();
        }
    }
}
