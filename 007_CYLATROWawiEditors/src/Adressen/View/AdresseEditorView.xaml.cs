/*
 * Code-behind for the address editor view; IViewFor ties it to AdresseEditorViewModel, and the
 * constructor only loads the XAML.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using CYLATRO.Wawi.Editors.Adressen.ViewModel;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Editors.Adressen.View;

/// <summary>
/// Interaktionslogik für AdresseEditorView.xaml
/// </summary>
public partial class AdresseEditorView : UserControl, IViewFor<AdresseEditorViewModel>
{
    public AdresseEditorView()
    {
        InitializeComponent();
    }
}
