/*
 * Save command for the mailbox dialog that hands execution to the dialog controller's
 * SavePostfaecher and is enabled only while that controller's IsCommitDialogAllowed returns true.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;

using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Contracts;

public class CommitPostfachVerwaltungCommand : CommandBase
{
    private readonly ITicketPostfachVerwaltungDialogController _controller;

    internal CommitPostfachVerwaltungCommand(ITicketPostfachVerwaltungDialogController controller)
    {
        _controller = controller;
    }

    public override void Execute(object parameter)
    {
        _controller.SavePostfaecher();
    }

    public override bool CanExecute(object parameter) => _controller.IsCommitDialogAllowed();
}
