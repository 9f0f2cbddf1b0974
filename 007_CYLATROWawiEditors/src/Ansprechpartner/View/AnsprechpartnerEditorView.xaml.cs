/*
 * Code-behind for the contact editor view, tied to AnsprechpartnerEditorViewModel through
 * IViewFor; it only loads its XAML.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Editors.Ansprechpartner.View;

public partial class AnsprechpartnerEditorView : UserControl, IViewFor<AnsprechpartnerEditorViewModel>
{
    public AnsprechpartnerEditorView()
    {
        InitializeComponent();
    }
}
