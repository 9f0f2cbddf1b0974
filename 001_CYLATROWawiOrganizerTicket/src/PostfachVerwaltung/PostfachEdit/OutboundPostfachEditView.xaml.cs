/*
 * Code-behind for the outgoing mailbox edit view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit;

public partial class OutboundPostfachEditView : UserControl
{
    public OutboundPostfachEditView()
    {
        InitializeComponent();
    }
}
