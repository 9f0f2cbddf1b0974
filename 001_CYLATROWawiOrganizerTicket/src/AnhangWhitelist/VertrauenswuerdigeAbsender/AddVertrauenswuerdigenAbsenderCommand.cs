using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.VertrauenswuerdigeAbsender;
 
/// <summary>
/// Command zum Hinzufügen eines neuen vertrauenswürdigen Absenders
/// </summary>
public sealed class AddVertrauenswuerdigenAbsenderCommand : CommandBase
{
    private readonly VertrauenswuerdigeAbsenderController _controller;

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="controller"></param>
    public AddVertrauenswuerdigenAbsenderCommand(VertrauenswuerdigeAbsenderController controller) : base()
    {
        _controller = controller;
    }

    /// <inheritdoc/>
    public override bool CanExecute(object parameter) => _controller.ViewModel.AllowManagedSendersOnly;

    /// <inheritdoc/>
    public override void Execute(object parameter)
    {
        // Adding rows is only allowed while the trusted-sender list is switched on. CanExecute
        // reads that flag, and the ViewModel raises CanExecuteChanged whenever the flag changes.
        _controller.AddNewVertrauenswuerdigenAbsender();
    }
}
