/*
 * View model that holds the filter details currently edited in the dialog.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.FilterVerwaltung
{
	public class FilterVerwaltungViewModel : WawiViewModelBase
	{
		internal FilterVerwaltungViewModel()
		{
		}

		public FilterDetailsViewModel FilterToEdit { get; set; }
	}
}
