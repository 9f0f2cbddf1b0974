/*
 * Wraps the AttachmentViewModel constructors for the ticket dialogs. One method builds a fully
 * keyed view model from stored data, and the other two build local-file view models from a path
 * and a hash.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
{
    /// <summary>
    /// Creates AttachmentViewModel instances for the different creation contexts.
    /// </summary>
    public class AttachmentViewModelFactory
    {
        /// <param name="fileName">ist der Name der Datei</param>
        /// <param name="fileExtension">ist die Dateiendung zum Dateinamen</param>
        /// <param name="isRemovable">legt fest, ob dieser Anhang entfernbar ist</param>
        public AttachmentViewModel CreateInitialForEditTicketDialog(DateiKey fileKey,
            NachrichtAnhangKey attachmentAttachmentKey,
            string fileName,
            string fileExtension,
            bool attachmentIstFreigegeben,
            string fileHash,
            bool isRemovable,
            bool explizitFreigegeben,
            bool explizitGesperrt)
        {
            // Arguments map by position: attachmentIstFreigegeben to Shared, explizitFreigegeben
            // to IsExplicitlyShared and explizitGesperrt to IsExplicitlyUnshared.
            var result = new AttachmentViewModel(fileKey,
                attachmentAttachmentKey,
                fileName,
                fileExtension,
                attachmentIstFreigegeben,
                fileHash,
                isRemovable,
                explizitFreigegeben,
                explizitGesperrt);

            return result;
        }

        /// <summary>
        /// Produces the same local-path view model as CreateAttachmentFromFileOnHardDisk: shared,
        /// explicitly shared and without a DateiKey.
        /// </summary>
        public AttachmentViewModel CreateAttachmentForExistingDraft(string filePath, string getFileHash, bool isRemovable)
        {
            return new AttachmentViewModel(filePath, getFileHash, isRemovable);
        }

        /// <summary>
        /// Name and extension come from filePath; the hash is stored as given and is not computed
        /// here.
        /// </summary>
        public AttachmentViewModel CreateAttachmentFromFileOnHardDisk(string filePath, string getHash, bool isRemovable)
        {
            return new AttachmentViewModel(filePath, getHash, isRemovable);
        }
    }
}
