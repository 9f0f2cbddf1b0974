/*
 * Code-behind for the single-ticket view; its constructor only loads the layout defined in the
 * XAML through InitializeComponent.
 */
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected
{
    /// <summary>
    /// Interaktionslogik für SingleTicketSelectedView.xaml
    /// </summary>
    public partial class SingleTicketSelectedView : UserControl
    {
        public SingleTicketSelectedView()
        {
            InitializeComponent();
        }
    }
}
