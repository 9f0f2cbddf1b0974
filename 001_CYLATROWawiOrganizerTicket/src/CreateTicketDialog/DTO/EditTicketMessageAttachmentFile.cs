/*
 * Carries an attachment file's key, name, extension, hash, raw bytes and size, all fixed at
 * construction; Contents holds the same array reference that was passed in.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;

internal class EditTicketMessageAttachmentFile
{
    public EditTicketMessageAttachmentFile(DateiKey key, string name, string extension, string hash, byte[] contents, int size)
    {
        Key = key;
        Name = name;
        Extension = extension;
        Hash = hash;
        Contents = contents;
        Size = size;
    }

    public DateiKey Key { get; }
    public string Name { get; }
    public string Extension { get; }
    public string Hash { get; }
    public byte[] Contents { get; }
    public int Size { get; }
}
