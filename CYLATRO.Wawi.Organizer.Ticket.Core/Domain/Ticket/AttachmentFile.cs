using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>
    /// A file attached to a message, note, call or draft: stored (<see cref="Key"/> set) or still on disk (<see cref="Path"/>),
    /// its bytes held once read.
    /// </summary>
    public sealed class AttachmentFile
    {
        public AttachmentFile(DateiKey key, BenutzerKey creator, string name, string extension, int size, string hash, string path, byte[] contents)
        {
            Key = key;
            Creator = creator;
            Name = name;
            Extension = extension;
            Size = size;
            Hash = hash;
            Path = path;
            Contents = contents;
        }

        public DateiKey Key { get; }

        public BenutzerKey Creator { get; }

        /// <summary>File name without extension.</summary>
        public string Name { get; }

        /// <summary>Extension with its dot.</summary>
        public string Extension { get; }

        public int Size { get; }

        public string Hash { get; }

        public string Path { get; }

        public byte[] Contents { get; private set; }

        public void AttachFileContents(byte[] contents) => Contents = contents;

        public string GetFileName() => Name + Extension;
    }
}
