/*
 * Code-behind of the WPF user control that displays a TicketInformationsViewModel; it only loads
 * its XAML markup through InitializeComponent.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails.TicketInformationsView
{
    /// <summary>
    /// Interaction logic for TicketInformationsView.xaml
    /// </summary>
    public partial class TicketInformationsView: UserControl, IViewFor<TicketInformationsViewModel>
    {
        public TicketInformationsView()
        {
            InitializeComponent();
        }
    }
}
