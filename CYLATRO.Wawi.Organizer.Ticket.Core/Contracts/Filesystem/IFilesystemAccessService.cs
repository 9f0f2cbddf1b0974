namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Filesystem
{
    /// <summary>The files attachments are read from and saved to.</summary>
    public interface IFilesystemAccessService
    {
        /// <summary>SHA-256 of the file's bytes as lower-case hex; equal files give equal hashes.</summary>
        string GetFileHash(string filePath);

        byte[] ReadAllBytesFromFile(string filePath);

        /// <summary>Writes each file into the folder under its name (with the file type as extension when the name has none).</summary>
        void WriteFileContentsToFilesystem(string folderPath, IList<(byte[] FileBytes, string FileName, string FileType)> files);
    }
}
