/*
 * View model of the filter management dialog that holds only the FilterDetailsViewModel of the
 * filter being edited.
 */
using CYLATRO.Mvvm;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung
{
    public class FilterVerwaltungViewModel : WawiViewModelBase
    {
        /// <summary>
        /// Internal constructor, so instances are created within this assembly, as
        /// FilterVerwaltungController.InstantiateViewModel does.
        /// </summary>
        internal FilterVerwaltungViewModel()
        {
        }

        public FilterDetailsViewModel FilterToEdit { get; set; }
    }
}
