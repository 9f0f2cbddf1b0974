/*
 * Exports a list view to a CSV file chosen by the user. A save dialog is configured with a CSV
 * filter and a timestamped default name. If a path is chosen, it is handed to a caller-supplied
 * export delegate. An IOException from that delegate is traced and reported in an error message
 * box instead of propagating.
 */
using System;
using System.Diagnostics;
using System.IO;
using DevExpress.XtraPrinting.Localization;
using CYLATRO.Wawi.Contracts.FileSystem;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.ListView.Properties;

namespace CYLATRO.Wawi.ListView.Shared;

internal sealed class ExportToCsv
{
    private readonly IFileSaveDialogService _fileSaveDialogService;

    private readonly IMessageWindowService _messageWindowService;

    public ExportToCsv(IFileSaveDialogService fileSaveDialogService, IMessageWindowService messageWindowService)
    {
        _fileSaveDialogService = fileSaveDialogService;
        _messageWindowService = messageWindowService;
    }

    /// <summary>
    /// Returns the full path of the selected file, or an empty string when the dialog is not
    /// confirmed. The filter text comes from DevExpress's CSV export options controller.
    /// </summary>
    private string GetFileName(string exportTableDisplayName)
    {
        DevExpress.XtraPrinting.Native.ExportOptionsControllers.CsvExportOptionsController exportOptionsController =
            new();
        IFileSaveDialogService saveFileDialog = CreateSaveFileDialog(exportOptionsController.Filter, exportTableDisplayName);
        if (saveFileDialog.ShowDialog())
        {
            return saveFileDialog.GetSelectedFile().FullName;
        }

        return string.Empty;
    }

    /// <summary>
    /// Configures the injected dialog service in place and returns that same instance. Any settings
    /// it held before are overwritten.
    /// </summary>
    private IFileSaveDialogService CreateSaveFileDialog(string fileFilter, string exportTableDisplayName)
    {
        string fileName = exportTableDisplayName;
        _fileSaveDialogService.Title = PreviewLocalizer.GetString(PreviewStringId.Msg_CSVExportOptionsFormCaption);
        // The default name is the display name followed by an underscore and the current local
        // time as year_month_day_hour_minute_second.
        _fileSaveDialogService.DefaultFileName = $"{fileName}_{DateTime.Now:yyyy_MM_dd_HH_mm_ss}";
        _fileSaveDialogService.Filter = fileFilter;
        _fileSaveDialogService.DefaultExt = "csv";
        _fileSaveDialogService.AlwaysAddDefaultExtension = true;

        return _fileSaveDialogService;
    }

    internal void ExportToCsvFile(Action<string> exportListViewDelegate, string exportTableDisplayName)
    {
        string exportFile = GetFileName(exportTableDisplayName);
        // An empty path means the dialog was cancelled, so nothing is exported.
        if (exportFile != string.Empty)
        {
            try
            {
                exportListViewDelegate(exportFile);
            }
            catch (IOException ex)
            {
                Trace.WriteLine(ex);

                var msgText = ListViewResources.CSVExportFail;
                var msgCaption = ListViewResources.SpaltenEditor_Window_Title;
                // The chosen path is inserted into the failure text. The message box result is
                // discarded. Exceptions other than IOException are not caught here.
                _ = _messageWindowService.ShowMessage(string.Format(msgText, exportFile), msgCaption, MessageBoxButton.OK, MessageBoxIcon.Error);
            }
        }
    }
}
