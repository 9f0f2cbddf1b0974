/*
 * Code-behind for the single-ticket view; it only loads the XAML through InitializeComponent.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView
{
    using System.Windows.Controls;

    public partial class SingleTicketSelectedView : UserControl
    {
        public SingleTicketSelectedView()
        {
            InitializeComponent();
        }
    }
}
