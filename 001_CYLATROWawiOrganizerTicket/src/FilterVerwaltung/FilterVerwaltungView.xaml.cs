/*
 * Code-behind for the WPF view bound to FilterVerwaltungViewModel; it only loads its XAML.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.FilterVerwaltung
{
	/// <summary>
	/// Interaction logic for FilterVerwaltungView.xaml
	/// </summary>
	public partial class FilterVerwaltungView : IViewFor<FilterVerwaltungViewModel>
    {
        public FilterVerwaltungView()
        {
            InitializeComponent();
        }
    }
}
