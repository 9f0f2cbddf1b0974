/*
 * Code-behind for the column editor view; it only loads the XAML, and IViewFor ties the view to
 * ColumnEditorViewModel.
 */
#nullable enable
#pragma warning disable 1591

#region

using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

#endregion

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor.ColumnEditor;

public partial class ColumnEditorView : UserControl, IViewFor<ColumnEditorViewModel>
{
    public ColumnEditorView()
    {
        InitializeComponent();
    }
}
