/*
 * Command that, on every execution, calls OpenGruppensichtbarkeitenVerwaltung on the
 * TicketsystemController given at construction, ignoring the command parameter.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    public class OpenGruppensichtbarkeitenVerwaltungCommand : CommandBase
    {
        private readonly TicketsystemController _controller;

        public OpenGruppensichtbarkeitenVerwaltungCommand(TicketsystemController controller) : base(null)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            _controller.OpenGruppensichtbarkeitenVerwaltung();
        }
    }
}
