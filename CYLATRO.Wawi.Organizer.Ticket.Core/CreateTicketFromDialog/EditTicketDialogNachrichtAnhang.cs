using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.CreateTicketFromDialog
{
    /// <summary>An attachment of a ticket's first message as the create/edit dialog adds or removes it.</summary>
    public sealed class EditTicketDialogNachrichtAnhang
    {
        public EditTicketDialogNachrichtAnhang(DateiKey key, byte[] contents, string extension, string hash, string name, int size)
        {
            Key = key;
            Contents = contents;
            Extension = extension;
            Hash = hash;
            Name = name;
            Size = size;
        }

        /// <summary>The stored attachment (kNachrichtAnhang); new for an added file.</summary>
        public DateiKey Key { get; }

        public byte[] Contents { get; }

        /// <summary>With the dot, e.g. ".pdf".</summary>
        public string Extension { get; }

        public string Hash { get; }

        /// <summary>Without the extension.</summary>
        public string Name { get; }

        public int Size { get; }

        public string FileName => Name + Extension;
    }
}
