/*
 * Code-behind for the filter panel bound to `TicketListFilterViewModel`; it only loads its
 * XAML-defined content.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.FilterView
{
    public partial class TicketListFilterView : UserControl, IViewFor<TicketListFilterViewModel>
    {
        public TicketListFilterView()
        {
            InitializeComponent();
        }
    }
}
