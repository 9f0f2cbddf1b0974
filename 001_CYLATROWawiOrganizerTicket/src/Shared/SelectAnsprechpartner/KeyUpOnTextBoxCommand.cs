/*
 * Runs the search-box key handling. Return reloads the data with the typed text. Escape empties
 * the search text in the view model and reloads with an empty string. Every other key is ignored.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner;

using System.Windows.Input;
using CYLATRO.Mvvm.Command;

public sealed class KeyUpOnTextBoxCommand : CommandBase<KeyDownToSearchStringEventArgs>
{
    private readonly ISelectAnsprechpartnerController _controller;

    internal KeyUpOnTextBoxCommand(ISelectAnsprechpartnerController controller)
    {
        _controller = controller;
    }

    public override void Execute(KeyDownToSearchStringEventArgs parameter)
    {
        if (parameter.EventArgs.Key == Key.Return)
        {
            // The returned task is not awaited, so Execute returns before the refresh completes.
            _controller.RefreshDatasourceAsync(parameter.EditValue).ConfigureAwait(false);
        }
        else if (parameter.EventArgs.Key == Key.Escape)
        {
            // The view model's search text is cleared before the reload, so the shown text matches
            // the empty filter being loaded.
            _controller.ClearSearchTextInViewModel();
            _controller.RefreshDatasourceAsync(string.Empty).ConfigureAwait(false);
        }
    }
}
