/*
 * Forwards a chosen supplier row to SelectLieferantController.SelectAndClose, which raises
 * SubmitRequested. CanExecute is false when no row is passed.
 */
using DevExpress.Mvvm;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectLieferant;

public class SelectLieferantAndCloseDialogCommand : CommandBase<LieferantViewModel>
{
    private readonly SelectLieferantController _controller;

    public SelectLieferantAndCloseDialogCommand(SelectLieferantController controller)
    {
        _controller = controller;
    }

    public override void Execute(LieferantViewModel? parameter)
    {
        _controller.SelectAndClose(parameter);
    }

    public override bool CanExecute(LieferantViewModel? parameter) => parameter != null;
}
