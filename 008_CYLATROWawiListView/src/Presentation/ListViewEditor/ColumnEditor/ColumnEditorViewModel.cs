/*
 * Gives the view the command set and the two list view models for the visible and invisible column
 * lists, all passed to the constructor and never replaced.
 */
#nullable enable
#pragma warning disable 1591

using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.ColumnEditor;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor.ColumnEditor;

internal sealed class ColumnEditorViewModel : DeprecatedViewModelBase
{
    public ColumnEditorViewModel(ColumnEditorViewModelCommands commands,
        IListViewModel<ColumnViewModel> visibleColumnsListViewModel,
        IListViewModel<ColumnViewModel> invisibleColumnsListViewModel)
    {
        Commands = commands;
        VisibleColumnsListViewModel = visibleColumnsListViewModel;
        InvisibleColumnsListViewModel = invisibleColumnsListViewModel;
    }

    public ColumnEditorViewModelCommands Commands { get; }
    public IListViewModel<ColumnViewModel> InvisibleColumnsListViewModel { get; }
    public IListViewModel<ColumnViewModel> VisibleColumnsListViewModel { get; }
    /// <summary>
    /// Evaluates to the fixed text SelectedFormat through nameof, so renaming that property on
    /// DisplayFormatViewModel renames this value too.
    /// </summary>
    public string DisplayFormatColumnName => nameof(DisplayFormatViewModel.SelectedFormat);
}
