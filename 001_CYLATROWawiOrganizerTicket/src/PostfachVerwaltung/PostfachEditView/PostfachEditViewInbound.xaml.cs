/*
 * Code-behind for a XAML user control whose constructor only loads the markup.
 */
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEditView
{
    public partial class PostfachEditViewInbound : UserControl
    {
        public PostfachEditViewInbound()
        {
            InitializeComponent();
        }
    }
}
