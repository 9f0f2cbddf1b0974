/*
 * A command whose Execute accepts any parameter and takes no action.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung
{
    public class CommitFilterVerwaltungDialogControllerCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            // nothing to do here
        }
    }
}
