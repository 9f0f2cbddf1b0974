/*
 * Lets a bound command receive a ButtonEdit's current text together with the key event raised on
 * it.
 */
using System.Windows.Input;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Editors;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    public class KeyDownToSearchStringEventArgs
    {
        public string EditValue { get; }
        public KeyEventArgs EventArgs { get; }


        public KeyDownToSearchStringEventArgs(string editValue, KeyEventArgs eventArgs)
        {
            EditValue = editValue;
            EventArgs = eventArgs;
        }
    }


    public class KeyDownToSearchStringEventArgsConverter : EventArgsConverterBase<KeyEventArgs>
    {
        protected override object Convert(object sender, KeyEventArgs args)
        {
            // The sender must be a ButtonEdit whose EditValue is null or a string, or the casts
            // throw.
            var baseEdit = (ButtonEdit) sender;
            return new KeyDownToSearchStringEventArgs((string) baseEdit.EditValue, args);
        }
    }
}
