using CYLATRO_Wawi_Organizer_Ticket = CYLATRO.Wawi.Organizer.Ticket.Core.CYLATRO_Wawi_Organizer_Ticket;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.LabelTree.EditLabelDialog
{
    public class SaveLabelCommand : CommandBase
    {
        /// <summary>
        /// Left empty on purpose; the dialog's validity check does the gating and the caller reads
        /// the result.
        /// </summary>
        public override void Execute(object parameter)
        {
            //Hier leer lassen, da nichts ausgeführt werden soll! Hat zur Folge, das der Save-Button aktiv ist,
            //Ohne ein festgelegtes Command zu haben, da sonst immer Can-Execute abgefragt wird.
        }
    }
}
