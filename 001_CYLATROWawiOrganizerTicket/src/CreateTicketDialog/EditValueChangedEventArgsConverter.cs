/*
 * Turns DevExpress EditValueChanged event args into a plain old/new value pair, so a command
 * receives them without needing editor types.
 */
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Editors;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog
{
    internal sealed class EditValueChangedEventArgsConverter : EventArgsConverterBase<EditValueChangedEventArgs>
    {
        protected override object Convert(object sender, EditValueChangedEventArgs args)
        {
            return new EditValueChangedEventArgsConverterResult(args.OldValue, args.NewValue);
        }
    }
}
