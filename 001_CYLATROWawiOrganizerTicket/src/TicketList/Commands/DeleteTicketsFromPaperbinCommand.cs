/*
 * Permanently deletes tickets that are already in the paper bin, but only after the user confirms
 * a warning dialog, and then announces the deletion on the message hub. CanExecute checks the
 * selection. ExecuteAsync asks the user, passes the distinct keys to the delete service, and
 * publishes a TicketsDeletedMessage only if that call returns without throwing.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Easy.MessageHub;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands;

public class DeleteTicketsFromPaperbinCommand : AsyncCommandBase<IReadOnlyCollection<TicketlisteEntity>>
{
	private readonly IDeleteTicketsService _deleteTicketsService;
	private readonly IMessageWindowService _messageWindowService;
	private readonly IMessageHub _publisher;

	public DeleteTicketsFromPaperbinCommand(IMessageWindowService messageWindowService, IMessageHub messageHub, IDeleteTicketsService deleteTicketsService) : base(false)
	{
		_deleteTicketsService = deleteTicketsService;
		_messageWindowService = messageWindowService;
		_publisher = messageHub;
	}
	
	/// <summary>
	/// Returns true only for a non-null, non-empty collection in which every ticket is in the paper
	/// bin. A single ticket outside the bin disables the command for the whole selection.
	/// </summary>
	protected override bool CanExecute(IReadOnlyCollection<TicketlisteEntity> parameter)
	{
		if (parameter != null && parameter.Any())
		{
			return parameter.All(x => x.IsInPaperbin);
		}

		return false;
	}

	public override async Task ExecuteAsync(IReadOnlyCollection<TicketlisteEntity> tickets, CancellationToken cancellationToken = default)
	{
		// The default answer is No, so deletion needs an explicit Yes; any other result leaves the
		// tickets untouched.
		var deletionResult = _messageWindowService.ShowMessage(Resources.TicketsLoeschen_Dialog_Inhalt, Resources.ToolBar_TicketsLoeschen_Text, MessageBoxButton.YesNo, MessageBoxIcon.WarningOutline, DialogResult.No, MessageBoxAutoHideMode.TwoMonths, new MessageBoxAutoHideKey("CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.NavigationFrameController.TicketDeletionMessageBox"));
		if (deletionResult == DialogResult.Yes)
		{
			// The hash set collapses duplicate keys, while the message published below still
			// carries the original list.
			var ticketKeys = tickets.Select(x => new TicketKey(x.TicketKey)).ToHashSet();
			await _deleteTicketsService.DeleteTicketsAsync(ticketKeys, cancellationToken).ConfigureAwait(false);

			_publisher.Publish(new TicketsDeletedMessage(tickets.ToList()));
		}
	}
}
