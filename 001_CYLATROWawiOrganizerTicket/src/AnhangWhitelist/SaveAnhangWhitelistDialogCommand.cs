/*
 * Command that forwards execution to the controller's Save method and ignores its parameter; it
 * overrides no CanExecute here, so its availability comes from CommandBase.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist;

/// <inheritdoc />
public class SaveAnhangWhitelistDialogCommand : CommandBase
{
    /// <summary>
    /// Constructor fuer <see cref="SaveAnhangWhitelistDialogCommand"/>.
    /// </summary>
    public SaveAnhangWhitelistDialogCommand(AnhangWhitelistController controller) : base()
    {
        _controller = controller;
    }

    /// <inheritdoc />
    public override void Execute(object parameter)
    {
        _controller.Save();
    }

    private readonly AnhangWhitelistController _controller;
}
