using System.IO;

namespace CYLATRO.Wawi.Contracts.FileSystem;

/// <summary>
/// Asks the user where to save a file.
/// </summary>
public interface IFileSaveDialogService
{
    string Title { get; set; }

    string DefaultFileName { get; set; }

    string Filter { get; set; }

    string DefaultExt { get; set; }

    bool AlwaysAddDefaultExtension { get; set; }

    /// <summary>
    /// True when the user chose a file.
    /// </summary>
    bool ShowDialog();

    FileInfo GetSelectedFile();
}
