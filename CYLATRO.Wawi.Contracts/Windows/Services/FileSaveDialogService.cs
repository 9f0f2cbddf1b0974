using System.IO;
using CYLATRO.Wawi.Contracts.FileSystem;
using Microsoft.Win32;

namespace CYLATRO.Wawi.Contracts.Windows.Services;

/// <summary>
/// The system's "save as" dialog.
/// </summary>
public sealed class FileSaveDialogService : IFileSaveDialogService
{
    private string _selectedFile;

    public string Title { get; set; }

    public string DefaultFileName { get; set; }

    public string Filter { get; set; }

    public string DefaultExt { get; set; }

    public bool AlwaysAddDefaultExtension { get; set; }

    public bool ShowDialog()
    {
        var dialog = new SaveFileDialog
        {
            Title = Title,
            FileName = DefaultFileName ?? string.Empty,
            Filter = Filter ?? string.Empty,
            DefaultExt = DefaultExt ?? string.Empty,
            AddExtension = true,
            OverwritePrompt = true,
        };
        if (dialog.ShowDialog() != true)
        {
            _selectedFile = null;
            return false;
        }

        _selectedFile = WithExtension(dialog.FileName, DefaultExt, AlwaysAddDefaultExtension);
        return true;
    }

    /// <summary>
    /// The chosen file; null before a file was chosen.
    /// </summary>
    public FileInfo GetSelectedFile() => _selectedFile == null ? null : new FileInfo(_selectedFile);

    /// <summary>
    /// With alwaysAdd, a file name whose extension is not the default one gets it appended.
    /// </summary>
    public static string WithExtension(string fileName, string defaultExt, bool alwaysAdd)
    {
        if (!alwaysAdd || string.IsNullOrEmpty(defaultExt) || string.IsNullOrEmpty(fileName))
        {
            return fileName;
        }

        var extension = defaultExt.StartsWith('.') ? defaultExt : "." + defaultExt;
        return string.Equals(Path.GetExtension(fileName), extension, StringComparison.OrdinalIgnoreCase)
            ? fileName
            : fileName + extension;
    }
}
