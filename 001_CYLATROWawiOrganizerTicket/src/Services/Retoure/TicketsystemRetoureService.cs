/*
 * Opens the create-ticket dialog for a return, but only after the ticketsystem application service
 * has checked usage permissions.
 */
using CYLATRO.Wawi.Organizer.Ticket.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Contracts.Retoure;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;

namespace CYLATRO.Wawi.Organizer.Ticket.Services.Retoure
{
	internal sealed class TicketsystemRetoureService : ITicketsystemRetoureService
	{
		private readonly CreateOrEditTicketDialogService _createOrEditTicketDialogService;
		private readonly ITicketsystemApplicationService _ticketsystemApplicationService;

		public TicketsystemRetoureService(ITicketsystemApplicationService ticketsystemApplicationService,
			CreateOrEditTicketDialogService createOrEditTicketDialogService)
		{
			_ticketsystemApplicationService = ticketsystemApplicationService;
			_createOrEditTicketDialogService = createOrEditTicketDialogService;
		}

		public void CreateTicketFromRetoure(RetoureTicketData retoureTicketData)
		{
			// EvaluateUsagePermissions runs first, and its result goes to
			// ShowLicenseAndAuthorizationError. A false answer ends the call without opening any
			// dialog.
			if (!_ticketsystemApplicationService.ShowLicenseAndAuthorizationError(
					_ticketsystemApplicationService.EvaluateUsagePermissions()))
			{
				return;
			}

			_createOrEditTicketDialogService.OpenCreateTicketDialogFromRetoure(retoureTicketData);
		}
	}
}
