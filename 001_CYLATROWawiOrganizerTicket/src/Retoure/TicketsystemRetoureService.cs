/*
 * Opens the create-ticket dialog for return data, but first evaluates the ticket system's usage
 * permissions and lets the application service report any licence or authorization problem.
 */
using CYLATRO.Wawi.Organizer.Ticket.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Contracts.Retoure;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;

namespace CYLATRO.Wawi.Organizer.Ticket.Retoure
{
	internal sealed class TicketsystemRetoureService : ITicketsystemRetoureService
	{
		private readonly ITicketsystemApplicationService _ticketsystemApplicationService;
		private readonly CreateOrEditTicketDialogService _createOrEditTicketDialogService;

		public TicketsystemRetoureService(ITicketsystemApplicationService ticketsystemApplicationService, CreateOrEditTicketDialogService createOrEditTicketDialogService)
		{
			_ticketsystemApplicationService = ticketsystemApplicationService;
			_createOrEditTicketDialogService = createOrEditTicketDialogService;
		}

		public void CreateTicketFromRetoure(RetoureTicketData retoureTicketData)
		{
			// EvaluateUsagePermissions runs first and its result goes to
			// ShowLicenseAndAuthorizationError; a false answer ends the call, so no dialog opens.
			if (!_ticketsystemApplicationService.ShowLicenseAndAuthorizationError(
				_ticketsystemApplicationService.EvaluateUsagePermissions()))
			{
				return;
			}

			_createOrEditTicketDialogService.OpenCreateTicketDialogFromRetoure(retoureTicketData);
		}
	}
}
