namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;

/// <summary>
/// Immutable result for one file: a validity flag, optional content bytes and a hash.
/// </summary>
internal class AttachmentData
{
    public AttachmentData(bool isValidAttachment, byte[]? fileContent, string fileHash)
    {
        IsValidAttachment = isValidAttachment;
        FileContent = fileContent;
        FileHash = fileHash;
    }

    public bool IsValidAttachment { get; }

    /// <summary>
    /// content of the file
    /// </summary>
    public byte[]? FileContent { get; }

    /// <summary>
    /// hash of file to check against existing files
    /// </summary>
    public string FileHash { get; }
}
