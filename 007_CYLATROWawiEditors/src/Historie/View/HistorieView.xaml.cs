/*
 * Code-behind for HistorieView, declared as the view for HistorieViewModel; it only runs
 * InitializeComponent.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Editors.Historie.ViewModel;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Editors.Historie.View;

public partial class HistorieView : UserControl, IViewFor<HistorieViewModel>
{
    public HistorieView()
    {
        InitializeComponent();
    }
}
