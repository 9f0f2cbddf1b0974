/*
 * Replaces the grid's built-in column chooser. Show passes the control's base layout to the view
 * model's column-chooser command, saving the current layout first, and then hides the built-in
 * chooser. The other interface members do nothing.
 */
using DevExpress.Xpf.Core;
using System.Windows;

namespace CYLATRO.Wawi.ListView.TableListView;

internal sealed class TableListViewColumnChooser(TableListViewControl tableListViewControl) : IColumnChooser
{
    private readonly TableListViewControl _tableListViewControl = tableListViewControl;

    public UIElement TopContainer { get; } = null;

    void IColumnChooser.ApplyState(IColumnChooserState state)
    {
    }

    void IColumnChooser.Destroy()
    {
    }

    void IColumnChooser.Hide()
    {
    }

    void IColumnChooser.SaveState(IColumnChooserState state)
    {
    }

    void IColumnChooser.Show()
    {
        var gridLayout = _tableListViewControl.GetBaseLayout();

        var viewModel = _tableListViewControl.TableListViewModel;
        // The same layout object is passed to CanExecute and Execute. The save runs first, so the
        // current layout is stored before the chooser opens.
        if (viewModel.TableListViewCommands.ShowColumnChooserCommand.CanExecute(gridLayout))
        {
            viewModel.TableListViewCommands.SaveCurrentLayoutCommand.Execute(null);
            viewModel.TableListViewCommands.ShowColumnChooserCommand.Execute(gridLayout);
        }

        // This runs even when the command is not allowed to execute, so the built-in chooser is
        // never left open.
        _tableListViewControl.HideColumnChooser();
    }
}
