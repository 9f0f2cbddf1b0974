/*
 * WPF code-behind for the filter management view. It only loads its XAML and is tied to
 * FilterVerwaltungViewModel through IViewFor.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

#nullable disable

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung
{
    public partial class FilterVerwaltungView : UserControl, IViewFor<FilterVerwaltungViewModel>
    {
        public FilterVerwaltungView()
        {
            InitializeComponent();
        }
    }
}
