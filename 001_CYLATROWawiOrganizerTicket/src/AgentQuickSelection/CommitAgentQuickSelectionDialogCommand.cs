/*
 * Command handed to the dialog's save confirmation; executing it does nothing.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.AgentQuickSelection
{
    class CommitAgentQuickSelectionDialogCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
        }
    }
}
