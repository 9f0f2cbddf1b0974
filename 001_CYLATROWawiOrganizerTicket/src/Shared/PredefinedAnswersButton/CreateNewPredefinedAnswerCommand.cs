/*
 * Runs the predefined-answers controller's CreateItem whenever the command executes, and ignores
 * the command parameter.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.PredefinedAnswersButton;

using CYLATRO.Mvvm.Command;

public class CreateNewPredefinedAnswerCommand : CommandBase
{
	private readonly PredefinedAnswersButtonController _controller;

	public CreateNewPredefinedAnswerCommand(PredefinedAnswersButtonController controller)
	{
		_controller = controller;
	}

	public override void Execute(object parameter)
	{
		_controller.CreateItem();
	}
}
