/*
 * Typed command that removes one trusted-sender row. CanExecute requires both the view model's
 * managed-senders-only flag and a non-null row. Execute hands the row to the controller, which
 * removes it from the list only if the aggregate accepts the removal.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.VertrauenswuerdigeAbsender;

/// <inheritdoc />
public class RemoveVertrauenswuerdigenAbsenderCommand : CommandBase<VertrauenswuerdigerAbsenderViewModel>
{
    private readonly VertrauenswuerdigeAbsenderController _controller;

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="controller"></param>
    public RemoveVertrauenswuerdigenAbsenderCommand(VertrauenswuerdigeAbsenderController controller) : base()
    {
        _controller = controller;
    }

    /// <inheritdoc />
    public override bool CanExecute(VertrauenswuerdigerAbsenderViewModel parameter) 
        => _controller.ViewModel.AllowManagedSendersOnly && parameter != null;
    
    /// <inheritdoc />
    public override void Execute(VertrauenswuerdigerAbsenderViewModel parameter)
    {
        _controller.TryRemove(parameter);
    }
}
