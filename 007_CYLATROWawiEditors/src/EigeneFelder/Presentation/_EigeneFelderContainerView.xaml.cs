/*
 * Code-behind for the custom-field container view. The constructor only loads its XAML through
 * InitializeComponent.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Editors.EigeneFelder.Presentation;

/// <summary>
/// Interaction logic for EigeneFelderContainerView.xaml
/// </summary>
public partial class EigeneFelderContainerView : IViewFor<EigeneFelderContainerViewModel>
{
    public EigeneFelderContainerView()
    {
        InitializeComponent();
    }
}
