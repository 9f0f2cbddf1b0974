/*
 * Forwards a chosen customer row to SelectKundeController.SelectAndClose, which raises
 * SubmitRequested. The command can execute only when a row is passed.
 */
using DevExpress.Mvvm;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectKunde;

public class SelectKundeAndCloseDialogCommand : CommandBase<KundeViewModel>
{
    private readonly SelectKundeController _controller;

    public SelectKundeAndCloseDialogCommand(SelectKundeController controller)
    {
        _controller = controller;
    }

    public override void Execute(KundeViewModel? parameter)
    {
        _controller.SelectAndClose(parameter);
    }

    public override bool CanExecute(KundeViewModel? parameter) => parameter != null;
}
