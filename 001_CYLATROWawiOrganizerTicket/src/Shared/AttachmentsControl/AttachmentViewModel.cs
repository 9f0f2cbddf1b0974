/*
 * Represents one attachment in the attachments list. It is either a stored file addressed by
 * DateiKey, optionally with a message attachment key, or a local file addressed by FilePath. Each
 * public constructor chains into the private one, which also builds the Remove and Open commands
 * bound to this instance. The sharing state lives in three settable flags, while names, keys, hash
 * and removability stay fixed after construction. Removal is only signalled through
 * RemoveRequested, and the object never removes itself from any list.
 */
using System;
using System.IO;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
{
    public class AttachmentViewModel : WawiViewModelBase
    {
        private bool _shared;
        private bool _isExplicitlyUnshared;
        private bool _isExplicitlyShared;

        public AttachmentViewModel(DateiKey dateiKey, NachrichtAnhangKey nachrichtAnhangKey, string fileNameWithoutExtension, string fileExtension, bool shared, string hash, bool isRemovable, bool explicitlyShared, bool explicitlyUnshared)
            : this(fileNameWithoutExtension, fileExtension, shared, hash, isRemovable)
        {
            DateiKey = dateiKey;
            MessageAttachmentKey = nachrichtAnhangKey;
            IsExplicitlyShared = explicitlyShared;
            IsExplicitlyUnshared = explicitlyUnshared;
        }

        /// <summary>
        /// Shared core of all constructors; Commands is created here, so every instance has both
        /// commands pointing back at itself.
        /// </summary>
        private AttachmentViewModel(string fileNameWithoutExtension, string fileExtension, bool shared, string hash, bool isRemovable)
        {
            FileNameWithoutExtension = fileNameWithoutExtension;
            Shared = shared;
            Hash = hash;
            IsRemovable = isRemovable;
            FileExtension = fileExtension;
            Commands = new AttachmentCommands(new RemoveAttachmentCommand(this), new OpenAttachmentCommand(this));
        }

        /// <summary>
        /// Creates a new AttachmentViewModel with a local file path.
        /// </summary>
        /// <param name="filePath">Used to determine the filename</param>
        public AttachmentViewModel(string filePath, string hash, bool isRemovable)
            : this(Path.GetFileNameWithoutExtension(filePath), Path.GetExtension(filePath), true, hash, isRemovable)
        {
            // Local files count as shared and explicitly shared, and DateiKey and
            // MessageAttachmentKey stay null. For example, C:\tmp\report.pdf gives the name report
            // and the extension .pdf.
            FilePath = filePath;
            IsExplicitlyShared = true;
            IsExplicitlyUnshared = false;
        }

        /// <summary>
        /// Creates a new AttachmentViewModel for a stored file.
        /// </summary>
        public AttachmentViewModel(DateiKey fileKey, string fileName, string fileExtension, string fileHash)
            : this(fileName, fileExtension, true, fileHash, false)
        {
            // Stored files are shared and not removable, carry neither explicit flag, and
            // MessageAttachmentKey stays null.
            DateiKey = fileKey;
            IsExplicitlyShared = false;
            IsExplicitlyUnshared = false;
        }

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

        public DateiKey DateiKey { get; }

        public string FileExtension { get; }

        public string? FilePath { get; }

        public bool Shared
        {
            get => _shared;
            set => SetField(ref _shared, value);
        }

        public string FileNameWithoutExtension { get; }

        /// <summary>
        /// Plain concatenation, so FileExtension needs its leading dot, as Path.GetExtension
        /// returns it: report plus .pdf gives report.pdf.
        /// </summary>
        public string FileNameWithExtension => FileNameWithoutExtension + FileExtension;

        public NachrichtAnhangKey MessageAttachmentKey { get; }

        public string? Hash { get; }

        public AttachmentCommands Commands { get; }

        public bool IsRemovable { get; }

        internal event EventHandler? RemoveRequested;

        /// <summary>
        /// Only notifies subscribers and is called by RemoveAttachmentCommand; with no subscriber
        /// nothing happens.
        /// </summary>
        internal void RaiseRemoveRequested()
        {
            RemoveRequested?.Invoke(this, EventArgs.Empty);
        }
    }
}
