/*
 * Command whose Execute accepts any parameter and performs no action.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner;

internal class CommitAnsprechpartnerSelectionDialogCommand : CommandBase
{
    public override void Execute(object? parameter) { }
}
