using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket;

/// <summary>The main screen: the left pane (groups, saved filters), the list with its filter bar, and the details of the selection.</summary>
public partial class TicketsystemView : UserControl, IViewFor<TicketsystemViewModel>
{
    public TicketsystemView()
    {
        InitializeComponent();
    }
}
