/*
 * Groups the commands that append a message and append a note to a ticket into one view model. A
 * view can then bind both through a single object.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor
{
	using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
	using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.Commands;
	using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView;

	public class TicketConversationsViewCommands : WawiViewModelBase
	{
		public TicketConversationsViewCommands(AppendMessageCommand appendMessageCommand, AppendNoteCommand appendNoteCommand)
		{
			this.AppendMessageCommand = appendMessageCommand;
			this.AppendNoteCommand = appendNoteCommand;
		}

		public AppendMessageCommand AppendMessageCommand { get; }

		public AppendNoteCommand AppendNoteCommand { get; }
	}
}
