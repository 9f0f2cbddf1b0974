/*
 * Command that opens the note editor through the single-ticket controller passed to its
 * constructor; Execute ignores its parameter, so a command parameter from the view has no effect.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.Commands
{
    public class AppendNoteCommand : CommandBase
    {
        private readonly SingleTicketSelectedViewController _controller;
        public AppendNoteCommand(SingleTicketSelectedViewController controller)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            _controller.ShowNoteEditor();
        }
    }
}
