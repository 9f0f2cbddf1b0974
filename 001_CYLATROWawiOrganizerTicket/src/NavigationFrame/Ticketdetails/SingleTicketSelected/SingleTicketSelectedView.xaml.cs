/*
 * WPF user control code-behind that only loads its XAML content when constructed.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected;

public partial class SingleTicketSelectedView : System.Windows.Controls.UserControl
{
    public SingleTicketSelectedView()
    {
        InitializeComponent();
    }
}
