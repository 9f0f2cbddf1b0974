/*
 * WPF user control declared, through IViewFor, as the view for FilteringContainerViewModel.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer;

public partial class FilteringContainerView : UserControl, IViewFor<FilteringContainerViewModel>
{
    public FilteringContainerView()
    {
        // Builds the control's content from its XAML markup.
        InitializeComponent();
    }
}
