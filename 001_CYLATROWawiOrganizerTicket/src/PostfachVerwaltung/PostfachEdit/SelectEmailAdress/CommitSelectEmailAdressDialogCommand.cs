/*
 * Command bound to the address dialog's test button; Execute performs no action itself.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit.SelectEmailAdress
{
    public class CommitSelectEmailAdressDialogCommand : CommandBase
    {
        public override void Execute(object parameter) { }
    }
}
