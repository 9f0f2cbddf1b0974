/*
 * Content controller for the multi-ticket reply dialog. It creates the view model and can
 * preselect a status to apply after replying.
 */
using System.Linq;

using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.RespondToMultipleTickets
{
    public class RespondToMultipleTicketsController : WawiContentControllerBase<RespondToMultipleTicketsViewModel>
    {
        #region Constructor

        public RespondToMultipleTicketsController()
        {
            ViewModel = new RespondToMultipleTicketsViewModel();
        }

        #endregion

        internal void SetTicketStatusToUpdateTo(StatusKey status)
        {
            ViewModel.UpdateStatusAfterwards = true;
            // AvailableStatuses must already be filled before this runs. If no status matches the
            // key, SelectedStatus becomes null while UpdateStatusAfterwards stays true.
            ViewModel.SelectedStatus = ViewModel.AvailableStatuses.FirstOrDefault(x => x.StatusKey == status);
        }
    }
}
