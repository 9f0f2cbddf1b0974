/*
 * Pairs the text currently in a ButtonEdit with the key event raised on it, so one command
 * parameter carries both the search text and the key.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner;

using System.Windows.Input;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Editors;
using CYLATRO.Mvvm.Command;

public class KeyDownToSearchStringEventArgs
{
    public KeyDownToSearchStringEventArgs(string editValue, KeyEventArgs eventArgs)
    {
        EditValue = editValue;
        EventArgs = eventArgs;
    }

    public string EditValue { get; }

    public KeyEventArgs EventArgs { get; }
}

public class KeyDownToSearchStringEventArgsConverter : EventArgsConverterBase<KeyEventArgs>
{
    protected override object Convert(object sender, KeyEventArgs args)
    {
        // The direct casts throw if the sender is not a ButtonEdit or its edit value is not a
        // string.
        return new KeyDownToSearchStringEventArgs((string)((ButtonEdit)sender).EditValue, args);
    }
}
