/*
 * Reads files and their hashes, and writes a batch of attachments into one folder; the folder is
 * created first and every name is reduced to its file part before writing.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem
{
    public sealed class FilesystemAccessService : IFilesystemAccessService
    {
        /// <summary>
        /// Reads the whole file into memory and hashes the bytes.
        /// </summary>
        public string GetFileHash(string filePath) => FileService.GetHash(File.ReadAllBytes(filePath));

        public byte[] ReadAllBytesFromFile(string filePath) => File.ReadAllBytes(filePath);

        public void WriteFileContentsToFilesystem(string folderPath, IList<(byte[] FileBytes, string FileName, string FileType)> files)
        {
            Directory.CreateDirectory(folderPath);
            foreach (var (fileBytes, fileName, fileType) in files)
            {
                // Drops any directory part of the name, so every file lands directly in
                // folderPath.
                var name = Path.GetFileName(fileName);
                // The type is appended only when the name has no extension of its own.
                if (!Path.HasExtension(name) && !string.IsNullOrEmpty(fileType))
                {
                    // Leading dots are trimmed, so "pdf" and ".pdf" both turn "report" into
                    // "report.pdf".
                    name += "." + fileType.TrimStart('.');
                }

                // An existing file of the same name is overwritten, and so is an earlier entry of
                // the list with the same name.
                File.WriteAllBytes(Path.Combine(folderPath, name), fileBytes);
            }
        }
    }
}
