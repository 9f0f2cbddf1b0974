using System.Windows;
using DevExpress.Xpf.Grid;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.ListView.Clipboard;
using CYLATRO.WPF.Clipboard;

namespace CYLATRO.Wawi.ListView.TableListView;

internal sealed class CopyCellValueCommand : CommandBase<TableListViewControl>
{
    private readonly ISafeClipboardWriter _safeClipboard;

    public CopyCellValueCommand(IClipboardService clipboardService)
    {
        // Every clipboard write goes through the SafeClipboardWriter wrapper around the clipboard
        // service.
        _safeClipboard = new SafeClipboardWriter(clipboardService);
    }

    /// <summary>
    /// Copies the content of a selected cell to the clipboard
    /// </summary>
    /// <param name="parameter">Der Parameter zur Command-Ausführung</param>
    public override void Execute(TableListViewControl parameter)
    {
        var content = parameter.GetCurrentCellValue();

        // A null cell value is written as an empty string, so the clipboard still receives text.
        _safeClipboard.SetData(DataFormats.Text, content ?? string.Empty);
    }
}
