/*
 * Holds one attachment row for the ticket attachment views: its file name parts, its hash, its
 * database keys or local path, and its sharing flags. Three public constructors cover a stored
 * message attachment, a file on disk and a stored file key. All of them chain into one private
 * constructor, which sets the common fields and builds the row's own remove and open commands.
 * Removal is not done here: the remove command raises RemoveRequested, and whoever listens drops
 * the row.
 */
using System;
using System.IO;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
    public class AttachmentViewModel : WawiViewModelBase
    {
        private bool _shared;
        private bool _isExplicitlyUnshared;
        private bool _isExplicitlyShared;

        /// <summary>
        /// Stored message attachment: both keys and both explicit sharing flags come from the
        /// caller. The flags are set after the chained constructor has run.
        /// </summary>
        public AttachmentViewModel
        (
            DateiKey dateiKey,
            NachrichtAnhangKey nachrichtAnhangKey,
            string fileNameWithoutExtension,
            string fileExtension,
            bool shared,
            string hash,
            bool isRemovable,
            bool explicitlyShared,
            bool explicitlyUnshared
        )
            : this(fileNameWithoutExtension, fileExtension, shared, hash, isRemovable)
        {
            DateiKey = dateiKey;
            MessageAttachmentKey = nachrichtAnhangKey;
            IsExplicitlyShared = explicitlyShared;
            IsExplicitlyUnshared = explicitlyUnshared;
        }

        /// <summary>
        /// Local file: the name and extension are split from the path. The row counts as shared and
        /// explicitly shared, and it has no DateiKey and no message attachment key.
        /// </summary>
        public AttachmentViewModel(string filePath, string hash, bool isRemovable)
            : this(Path.GetFileNameWithoutExtension(filePath), Path.GetExtension(filePath), true, hash, isRemovable)
        {
            FilePath = filePath;
            IsExplicitlyShared = true;
            IsExplicitlyUnshared = false;
        }

        /// <summary>
        /// Stored file known only by its DateiKey: it is shared, not removable, and neither
        /// explicitly shared nor explicitly unshared.
        /// </summary>
        public AttachmentViewModel(DateiKey fileKey, string fileName, string fileExtension, string fileHash)
            : this(fileName, fileExtension, true, fileHash, false)
        {
            DateiKey = fileKey;
            IsExplicitlyShared = false;
            IsExplicitlyUnshared = false;
        }

        private AttachmentViewModel(string fileNameWithoutExtension, string fileExtension, bool shared, string hash,
            bool isRemovable)
        {
            FileNameWithoutExtension = fileNameWithoutExtension;
            Shared = shared;
            Hash = hash;
            IsRemovable = isRemovable;
            FileExtension = fileExtension;
            // Both commands receive this instance, so they read its current flags each time they
            // are queried.
            Commands = new AttachmentCommands(new RemoveAttachmentCommand(this), new OpenAttachmentCommand(this));
        }

        public DateiKey DateiKey { get; }
        public string FileExtension { get; }
        public string FilePath { get; }
        public string FileNameWithoutExtension { get; }
        public NachrichtAnhangKey MessageAttachmentKey { get; }
        public string Hash { get; }
        public AttachmentCommands Commands { get; }
        public bool IsRemovable { get; }
        public bool IsExplicitlyUnshared
        {
            get => _isExplicitlyUnshared;
            set => SetField(ref _isExplicitlyUnshared, value);
        }

        public bool IsExplicitlyShared
        {
            get => _isExplicitlyShared;
            set => SetField(ref _isExplicitlyShared, value);
        }

        public bool Shared
        {
            get => _shared;
            set => SetField(ref _shared, value);
        }

        public string FileNameWithExtension
        {
            // Path.GetExtension keeps the leading dot, so "Bericht" and ".pdf" give "Bericht.pdf".
            get => FileNameWithoutExtension + FileExtension;
        }

        internal event EventHandler RemoveRequested;

        internal void RaiseRemoveRequested()
        {
            RemoveRequested?.Invoke(this, EventArgs.Empty);
        }
    }
}
