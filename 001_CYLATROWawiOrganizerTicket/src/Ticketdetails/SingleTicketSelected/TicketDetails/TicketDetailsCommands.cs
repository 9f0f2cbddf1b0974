/*
 * Holds the three commands for appending a note, a phone call or a message, exactly as passed in,
 * without creating or checking them.
 */
using System.Windows.Input;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
	public sealed class TicketDetailsCommands
	{
		public TicketDetailsCommands(ICommand appendNoteCommand, ICommand appendTelefonatCommand, ICommand appendMessageCommand)
		{
			AppendNoteCommand      = appendNoteCommand;
			AppendTelefonatCommand = appendTelefonatCommand;
			AppendMessageCommand = appendMessageCommand;
		}

		public ICommand AppendNoteCommand      { get; }
		public ICommand AppendTelefonatCommand { get; }
		public ICommand AppendMessageCommand { get; }
	}

}
