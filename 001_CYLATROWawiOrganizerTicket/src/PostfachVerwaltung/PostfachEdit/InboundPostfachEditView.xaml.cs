/*
 * Code-behind for the incoming mailbox edit view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit;

public partial class InboundPostfachEditView : UserControl
{
    public InboundPostfachEditView()
    {
        InitializeComponent();
    }
}
