/*
 * Delegates to the controller to remove the currently assigned customer, ignoring the parameter.
 * Its constructor is internal.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;

public class RemoveCustomerCommand : CommandBase
{
	private readonly FindCustomerController _controller;

	internal RemoveCustomerCommand(FindCustomerController controller)
		: base()
	{
		_controller = controller;
	}

	public override void Execute(object parameter)
	{
		_controller.RemoveCurrentlyAssignedCustomer();
	}
}
