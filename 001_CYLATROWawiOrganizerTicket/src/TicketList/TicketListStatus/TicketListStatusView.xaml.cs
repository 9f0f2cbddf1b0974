/*
 * Code-behind for the status panel. It only loads its XAML and is the IViewFor view of
 * TicketListStatusViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListStatus;

/// <summary>
/// Interaction logic for TicketListStatusView.xaml
/// </summary>
public partial class TicketListStatusView : IViewFor<TicketListStatusViewModel>
{
    public TicketListStatusView()
    {
        InitializeComponent();
    }
}
