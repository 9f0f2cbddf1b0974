/*
 * Command whose Execute does nothing; the agent picker dialog uses it as the save command when it
 * confirms.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AgentQuickSelection
{
	internal class CommitAgentQuickSelectionDialogCommand : CommandBase
	{
		public CommitAgentQuickSelectionDialogCommand()
		{
		}

		public override void Execute(object parameter)
		{
		}
	}
}
