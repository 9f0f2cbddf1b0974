/*
 * WPF code-behind that loads the filter details markup and declares itself the view for
 * FilterDetailsViewModel.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung
{
    public partial class FilterDetailsView : UserControl, IViewFor<FilterDetailsViewModel>
    {
        public FilterDetailsView()
        {
            this.InitializeComponent();
        }
    }
}
