/*
 * Code-behind for the editor view; it only loads its XAML and is tied to ListViewEditorViewModel.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor;

public partial class ListViewEditorView : UserControl, IViewFor<ListViewEditorViewModel>
{
    public ListViewEditorView()
    {
        InitializeComponent();
    }
}
