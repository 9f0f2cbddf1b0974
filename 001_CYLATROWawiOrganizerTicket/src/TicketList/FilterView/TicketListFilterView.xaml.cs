/*
 * Code-behind of the WPF filter panel; it only loads its XAML and is tied to
 * TicketListFilterViewModel through IViewFor.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.FilterView
{
    /// <summary>
    /// Interaktionslogik für TicketListFilterView.xaml
    /// </summary>
    public partial class TicketListFilterView : UserControl, IViewFor<TicketListFilterViewModel>
    {
        public TicketListFilterView()
        {
            this.InitializeComponent();
        }
    }
}
