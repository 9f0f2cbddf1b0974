/*
 * Handles hyperlink clicks in a DevExpress rich edit message view. A link is opened through the
 * injected action only when the Control flag of the click is set. In that case the event is marked
 * handled, so the control does not process the click further.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using CYLATRO.Mvvm.Command;
using System;

// ReSharper disable once CheckNamespace
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails;

public class TicketMessageHyperlinkClickedCommand : CommandBase<HyperlinkClickEventArgs>
{
    private readonly Action<Hyperlink> _openAction;

    public TicketMessageHyperlinkClickedCommand(Action<Hyperlink> openAction)
    {
        _openAction = openAction;
    }

    /// <inheritdoc />
    public override void Execute(HyperlinkClickEventArgs parameter)
    {
        // A plain click without the Control flag leaves Handled unchanged, and the control treats
        // the click normally.
        if (!parameter.Control)
        {
            return;
        }

        _openAction.Invoke(parameter.Hyperlink);
        // Handled is set only after the open action has returned.
        parameter.Handled = true;
    }
}
