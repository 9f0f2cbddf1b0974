/*
 * Contract for the per-user folders and file entries of the program, handed out as DirectoryInfo
 * and FileInfo objects. CreateDirectory makes a named subfolder under a given parent, and the two
 * Get methods wrap a name as an info object.
 */
namespace CYLATRO.Infrastructure.Services
{
    /// <summary>
    /// The per-user folders of the program (created on first access).
    /// </summary>
    public interface IFileSystemService : IInfrastructureService
    {
        DirectoryInfo Desktop { get; }

        DirectoryInfo CompanySettingsDirectory { get; }

        DirectoryInfo ObjectsDirectory { get; }

        DirectoryInfo CfgUserDataDirectory { get; }

        DirectoryInfo Vorlagen30UserDataDirectory { get; }

        DirectoryInfo TesterUserDataDirectory { get; }

        DirectoryInfo SavedListLayoutsDirectory { get; }

        DirectoryInfo PdfsUserDataDirectory { get; }

        DirectoryInfo CreateDirectory(DirectoryInfo parentDirectory, string folderName);

        DirectoryInfo GetDirectoryInfo(string directoryName);

        FileInfo GetFileInfo(string fileName);
    }
}
