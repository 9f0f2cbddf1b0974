/*
 * Command whose Execute ignores its parameter and asks the list view editor controller to export
 * the current list view schema.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.ListView.Presentation;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor
{
    internal sealed class ExportCurrentLayoutCommand : CommandBase
    {
        private readonly ListViewEditorController _listViewEditorController;

        public override void Execute(object parameter)
        {
            _listViewEditorController.ExportCurrentListViewSchema();
        }
    }
}
