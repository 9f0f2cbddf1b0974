/*
 * Code-behind for the shared mailbox edit view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit;

public partial class CommonPostfachEditView : UserControl
{
    public CommonPostfachEditView()
    {
        InitializeComponent();
    }
}
