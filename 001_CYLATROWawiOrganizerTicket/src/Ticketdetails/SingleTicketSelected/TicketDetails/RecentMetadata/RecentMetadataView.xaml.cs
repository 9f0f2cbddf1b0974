/*
 * Code-behind for the recent-order panel; it only loads its XAML and declares itself the view for
 * RecentMetadataViewModel.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.RecentMetadata;

public partial class RecentMetadataView : UserControl, IViewFor<RecentMetadataViewModel>
{
    public RecentMetadataView()
    {
        InitializeComponent();
    }
}
