/*
 * Immutable pair of an editor's previous value and new value, set only through the internal
 * constructor.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog
{
    internal sealed class EditValueChangedEventArgsConverterResult
    {
        internal EditValueChangedEventArgsConverterResult(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        internal object OldValue { get; }

        internal object NewValue { get; }
    }
}
