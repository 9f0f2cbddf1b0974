/*
 * Pairs a view-model property name with a display name for a field offered for grouping.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame
{
    public class AvailableGridFieldForGroupingViewModel : WawiViewModelBase
    {
        public AvailableGridFieldForGroupingViewModel(string associatedPropertyInViewModel, string fieldName)
        {
            AssociatedPropertyInViewModel = associatedPropertyInViewModel;
            FieldName = fieldName;
        }

        public string AssociatedPropertyInViewModel { get; }

        /// <summary>
        /// Builds a new instance on every read, with an empty property name and a resource text as
        /// the display name.
        /// </summary>
        public static AvailableGridFieldForGroupingViewModel Reset =>
            new AvailableGridFieldForGroupingViewModel(string.Empty,
                CYLATRO_Wawi_Organizer_Ticket.Ticketliste_Filter_Gruppierung_keine);

        public string FieldName { get; }
    }
}
