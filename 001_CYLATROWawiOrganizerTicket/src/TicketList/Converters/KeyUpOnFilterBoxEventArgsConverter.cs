/*
 * Packs the pressed key and the filter box into one tuple; the sender must be a ButtonEdit or the
 * cast throws.
 */
using System;
using System.Windows.Input;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Editors;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Converters;

public class KeyUpOnFilterBoxEventArgsConverter : EventArgsConverterBase<KeyEventArgs>
{
	protected override object Convert(object sender, KeyEventArgs args)
	{
		return new Tuple<Key, ButtonEdit>(args.Key, (ButtonEdit)sender);
	}
}
