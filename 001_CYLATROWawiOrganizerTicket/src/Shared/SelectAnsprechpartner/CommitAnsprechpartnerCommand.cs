namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner;

using CYLATRO.Mvvm.Command;

public class CommitAnsprechpartnerCommand : CommandBase
{
    private readonly SelectAnsprechpartnerDialogController _controller;

    public CommitAnsprechpartnerCommand(SelectAnsprechpartnerDialogController controller)
    {
        _controller = controller;
    }
    /// <summary>
    /// Enabled only while exactly one row of the active tab is selected.
    /// </summary>
    public override bool CanExecute(object parameter) => _controller.HasSingleSelection();

    /// <summary>
    /// Commits the contact selection by setting the dialog result through the controller.
    /// </summary>
    public override void Execute(object parameter)
    {
        _controller.SetDialogResult();
    }
}
