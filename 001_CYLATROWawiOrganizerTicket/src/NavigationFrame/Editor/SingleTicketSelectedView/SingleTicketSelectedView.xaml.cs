/*
 * Code-behind for the single-ticket view that only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView
{
    public partial class SingleTicketSelectedView : UserControl
    {
        public SingleTicketSelectedView()
        {
            InitializeComponent();
        }
    }
}
