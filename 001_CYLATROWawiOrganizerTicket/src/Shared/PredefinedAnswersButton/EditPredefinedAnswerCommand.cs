/*
 * Typed command that hands the predefined answer view model it receives as parameter to the
 * controller's EditItem.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton
{
	using CYLATRO.Mvvm.Command;

	public class EditPredefinedAnswerCommand : CommandBase<PredefinedAnswerViewModel>
	{
		private readonly PredefinedAnswersButtonController _controller;

		public EditPredefinedAnswerCommand(PredefinedAnswersButtonController controller)
		{
			_controller = controller;
		}

		public override void Execute(PredefinedAnswerViewModel parameter)
		{
			_controller.EditItem(parameter);
		}
	}
}
