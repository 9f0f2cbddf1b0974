/*
 * Passes the text of a DevExpress ButtonEdit to the shared TicketListFilterController when Execute
 * receives a Return key together with that editor.
 */
using CYLATRO.Mvvm.Command;
using System;
using System.Globalization;
using System.Windows.Input;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.FilterView
{
    public sealed class AcceptFilterStringCommand : CommandBase<Tuple<Key, DevExpress.Xpf.Editors.ButtonEdit>>
    {
        private readonly TicketListFilterController _controller;

        internal AcceptFilterStringCommand(TicketListFilterController controller)
        {
            _controller = controller;
        }

        public override void Execute(Tuple<Key, DevExpress.Xpf.Editors.ButtonEdit>? parameter)
        {
            if (parameter.Item1 == Key.Return)
            {
                // Formatting through "{0}" turns a null EditValue into an empty string and any
                // other value into its current-culture text.
                var filterString = string.Format(CultureInfo.CurrentCulture, "{0}", parameter.Item2.EditValue);
                _controller.AcceptFilterString(filterString);
            }
        }
    }
}
