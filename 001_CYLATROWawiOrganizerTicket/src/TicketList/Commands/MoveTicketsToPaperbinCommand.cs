/*
 * Moves the selected tickets to the paperbin after asking the user. Through the base class, the
 * command is async and is built with allowMultipleCalls set to false. CanExecute requires a
 * non-empty selection with no ticket already in the paperbin. ExecuteAsync shows a yes/no box
 * defaulting to No. Only on Yes does it pass the deduplicated ticket keys to the paperbin service.
 * It then publishes a MovedTicketIntoPaperbinMessage holding the original rows.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands;

public sealed class MoveTicketsToPaperbinCommand : AsyncCommandBase<IReadOnlyCollection<TicketlisteEntity>>
{
    private readonly IMessageWindowService         _messageWindowService;
    private readonly IMessageHub              _publisher;
    private readonly ITicketPaperbinService _ticketPaperbinService;

    internal MoveTicketsToPaperbinCommand(IMessageWindowService messageWindowService, IMessageHub publisher, ITicketPaperbinService ticketPaperbinService) : base(allowMultipleCalls: false)
    {
        _messageWindowService = messageWindowService;
        _publisher = publisher;
        _ticketPaperbinService = ticketPaperbinService;
    }
    
    /// <inheritdoc />
    protected override bool CanExecute(IReadOnlyCollection<TicketlisteEntity> parameter)
    {
        // An empty or null selection disables the command. So does a selection containing any
        // ticket already in the paperbin.
        if (parameter is {Count: > 0})
        {
            return parameter.All(x => !x.IsInPaperbin);
        }

        return false;
    }

    /// <inheritdoc />
    public override async Task ExecuteAsync(IReadOnlyCollection<TicketlisteEntity> tickets, CancellationToken cancellationToken = default)
    {
        // The message shows the number of selected rows. That count includes any duplicate rows,
        // even though the key set sent to the service is deduplicated. The fixed key string
        // identifies this message box for its auto-hide handling.
        var result = _messageWindowService.ShowMessage(
            message: string.Format(CultureInfo.CurrentCulture, Resources.TicketsInPapierkorbVerschieben_Dialog_Inhalt, tickets.Count),
            caption: Resources.ToolBar_TicketsLoeschen_Text,
            buttons: MessageBoxButton.YesNo,
            icon: MessageBoxIcon.QuestionMark,
            defaultResult: DialogResult.No,
            autoHideMode: MessageBoxAutoHideMode.AlwaysShowViaUi,
            autoHideKey: new MessageBoxAutoHideKey(key: "CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.NavigationFrameController.MoveTicketsToPaperbinMessageBox"),
            captionNotAvailableViaCode: false);
        
        // Any result other than Yes leaves the tickets untouched and publishes nothing.
        if (result == DialogResult.Yes)
        {
            var ticketsToDelete = new HashSet<TicketKey>(
                collection: tickets.Select(selector: x => new TicketKey(key: x.TicketKey)));
            await _ticketPaperbinService.MoveTicketsToPaperbinAsync(tickets: ticketsToDelete).ConfigureAwait(continueOnCapturedContext: true);
            // Publishing happens only after the service call completes. The message carries the
            // rows as passed, not the deduplicated keys.
            _publisher.Publish(message: new MovedTicketIntoPaperbinMessage(ticketMovedToPaperbin: tickets.ToList()));
        }
    }
}

/// <summary>
/// Message sent over the hub after tickets were moved to the paperbin. It holds the affected list
/// rows.
/// </summary>
internal sealed class MovedTicketIntoPaperbinMessage(IList<TicketlisteEntity> ticketMovedToPaperbin)
{
    public IList<TicketlisteEntity> TicketMovedToPaperbin { get; } = ticketMovedToPaperbin;
}
