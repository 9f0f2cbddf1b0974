/*
 * Resolves the per-user folders: each directory property joins a folder name to CfgUserDefaults
 * under a root folder and creates it on access, so callers get an existing path. The root is the
 * roaming application data folder unless the second constructor receives another one.
 */
namespace CYLATRO.Infrastructure.Services
{
  using System;
  using System.IO;

  internal sealed class FileSystemService : IFileSystemService
  {
    private readonly string appDataPath;
    private readonly string desktopPath;
    private readonly DirectoryInfo appDataFolder;

    public FileSystemService()
    {
      this.appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      this.desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
      this.appDataFolder = new DirectoryInfo(appDataPath);
    }

    /// <summary>
    /// Lets a caller put all settings folders under another root, while the desktop path still
    /// comes from the environment.
    /// </summary>
    public FileSystemService(DirectoryInfo appDataFolder)
    {
      this.appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      this.desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
      this.appDataFolder = appDataFolder;
    }

    public DirectoryInfo Desktop => Directory.CreateDirectory(desktopPath);

    /// <summary>
    /// Parent of the folder properties below; each access re-runs CreateDirectory, which leaves an
    /// existing folder as it is.
    /// </summary>
    public DirectoryInfo CompanySettingsDirectory => this.CreateDirectory(appDataFolder, "CfgUserDefaults");

    public DirectoryInfo ObjectsDirectory => this.CreateDirectory(this.CompanySettingsDirectory, "Objects");

    public DirectoryInfo CfgUserDataDirectory => this.CreateDirectory(this.CompanySettingsDirectory, "CfgUserData");

    public DirectoryInfo Vorlagen30UserDataDirectory => this.CreateDirectory(this.CompanySettingsDirectory, "CfgUserDataVorlagen3#0");

    public DirectoryInfo TesterUserDataDirectory => this.CreateDirectory(this.CompanySettingsDirectory, "CfgUserDataTester");

    public DirectoryInfo SavedListLayoutsDirectory => this.CreateDirectory(this.CompanySettingsDirectory, "Listenlayouts");

    public DirectoryInfo PdfsUserDataDirectory => this.CreateDirectory(this.CompanySettingsDirectory, "Pdfs");

    public DirectoryInfo CreateDirectory(DirectoryInfo parentDirectory, string folderName)
    {
      // For a root R and the name Objects, this creates R\CfgUserDefaults\Objects.
      return Directory.CreateDirectory(Path.Combine(parentDirectory.FullName, folderName));
    }

    /// <summary>
    /// Wraps the path only; nothing is created or checked.
    /// </summary>
    public DirectoryInfo GetDirectoryInfo(string directoryName)
    {
      return new DirectoryInfo(directoryName);
    }

    public FileInfo GetFileInfo(string fileName)
    {
      return new FileInfo(fileName);
    }

  }
}
