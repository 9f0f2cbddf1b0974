/*
 * Checks ExportToCsv, with the test class standing in for both the save dialog and the message
 * service. The exporter sets title, name, filter and extension on it, ShowDialog answers with
 * _confirm, and the chosen file lies in the temp folder under the suggested name. Every message is
 * recorded.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.FileSystem;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.ListView.Shared;

namespace CYLATRO.Wawi.ListView.Tests;

/// <summary>
/// J10: exporting a list to a CSV file the user picks.
/// </summary>
public class CsvExportTests : IFileSaveDialogService, IMessageWindowService
{
    /// <summary>
    /// The save dialog's answer; cleared before the last export to act as a cancelled dialog.
    /// </summary>
    private bool _confirm = true;
    private readonly List<string> _messages = new();

    public string Title { get; set; }
    public string DefaultFileName { get; set; }
    public string Filter { get; set; }
    public string DefaultExt { get; set; }
    public bool AlwaysAddDefaultExtension { get; set; }
    public bool ShowDialog() => _confirm;
    /// <summary>
    /// The selected file is built from the DefaultFileName the exporter set, so the test can
    /// predict the path handed to the writer.
    /// </summary>
    public FileInfo GetSelectedFile() => new(Path.Combine(Path.GetTempPath(), DefaultFileName + ".csv"));

    public DialogResult ShowMessage(string message, string caption = null, MessageBoxButton buttons = MessageBoxButton.OK, MessageBoxIcon icon = MessageBoxIcon.None,
        DialogResult defaultResult = DialogResult.None, MessageBoxAutoHideMode autoHideMode = MessageBoxAutoHideMode.Off, MessageBoxAutoHideKey autoHideKey = null,
        bool captionNotAvailableViaCode = false) => Record(message);
    public DialogResult ShowMessage(string message, bool envokeSync) => Record(message);
    public DialogResult ShowMessage(string message, string caption, MessageBoxButton buttons, bool envokeSync) => Record(message);
    public DialogResult ShowMessage(string message, string caption, MessageBoxButton buttons, MessageBoxIcon icon, bool envokeSync) => Record(message);
    /// <summary>
    /// The exporter is not expected to use custom messages; a call would fail the test.
    /// </summary>
    public IDialogCommandViewModel ShowCustomMessage(string message, string caption, IEnumerable<IDialogCommandViewModel> buttons, MessageBoxIcon icon = MessageBoxIcon.None,
        MessageBoxAutoHideMode autoHideMode = MessageBoxAutoHideMode.Off, MessageBoxAutoHideKey autoHideKey = null) => throw new NotSupportedException();

    private DialogResult Record(string message)
    {
        _messages.Add(message);
        return DialogResult.Ok;
    }

    [Fact]
    public void The_list_is_written_to_the_chosen_csv_file_and_a_failing_write_is_reported()
    {
        var export = new ExportToCsv(this, this);
        var written = new List<string>();

        // Three exports: a successful one, one whose writer throws IOException, and one the user
        // cancels.
        export.ExportToCsvFile(written.Add, "Tickets");
        export.ExportToCsvFile(_ => throw new IOException("locked"), "Tickets");
        _confirm = false;
        export.ExportToCsvFile(written.Add, "Tickets");

        // The suggested name is the base name followed by six underscore-separated digit groups.
        Assert.Matches(@"^Tickets_\d{4}_\d{2}_\d{2}_\d{2}_\d{2}_\d{2}$", DefaultFileName);
        Assert.Equal(("csv", true), (DefaultExt, AlwaysAddDefaultExtension));
        Assert.Contains("*.csv", Filter);
        // Only the first export wrote, and the writer received the full path of the chosen file.
        Assert.Equal(Path.Combine(Path.GetTempPath(), DefaultFileName + ".csv"), Assert.Single(written));
        // The failed write produced the only message; the cancelled export neither wrote nor
        // reported.
        Assert.Single(_messages);
    }
}
