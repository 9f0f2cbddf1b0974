/*
 * Bundles the editor's save and reset commands into one view model, so a view can reach both
 * through a single bound object.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor
{
	using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
	using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView;

	public class EditorCommands : WawiViewModelBase
	{
		internal EditorCommands(SaveCommand saveCommand, ResetCommand resetCommand)
		{
			this.SaveCommand = saveCommand;
			this.ResetCommand = resetCommand;
		}

		public SaveCommand SaveCommand { get; }

		public ResetCommand ResetCommand { get; }
	}
}
