using System.Security.Cryptography;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem
{
    public sealed class FilesystemAccessService : IFilesystemAccessService
    {
        public string GetFileHash(string filePath) => Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(filePath))).ToLowerInvariant();

        public byte[] ReadAllBytesFromFile(string filePath) => File.ReadAllBytes(filePath);

        public void WriteFileContentsToFilesystem(string folderPath, IList<(byte[] FileBytes, string FileName, string FileType)> files)
        {
            Directory.CreateDirectory(folderPath);
            foreach (var (fileBytes, fileName, fileType) in files)
            {
                var name = Path.GetFileName(fileName);
                if (!Path.HasExtension(name) && !string.IsNullOrEmpty(fileType))
                {
                    name += "." + fileType.TrimStart('.');
                }

                File.WriteAllBytes(Path.Combine(folderPath, name), fileBytes);
            }
        }
    }
}
