/*
 * Reports each exception attached to a status item through the shared error handler, then notifies
 * the controller that the item was opened.
 */
using System.Linq;
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListStatus;
using cylatroErrorHandling;
namespace CYLATRO.Wawi.Organizer.Ticket.TicketList;
public class OpenExceptionCommand : CommandBase<TicketListStatusItemViewModel>
{
	private readonly TicketListStatusViewController _controller;

	public OpenExceptionCommand(TicketListStatusViewController controller)
		: base(null)
	{
		_controller = controller;
	}

	public override void Execute(TicketListStatusItemViewModel parameter)
	{
		// A null or empty exception list skips reporting, but the controller is still notified.
		if (parameter.Exceptions?.Any()??false)
		{
			parameter.Exceptions.ForEach(ExceptionHandler.HandleException);
		}
		_controller.HandleOpenExceptionExecuted(parameter);
	}
}
