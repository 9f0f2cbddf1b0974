/*
 * Builds AttachmentViewModel rows for the ticket dialogs by forwarding to its constructors, so
 * callers choose a case by method name rather than by constructor arguments.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
    public class AttachmentViewModelFactory
    {
        /// <summary>
        /// Passes all nine values in the same order to the full constructor. The German flags map
        /// to shared, explicitly shared and explicitly unshared, in that order.
        /// </summary>
        public AttachmentViewModel CreateInitialForEditTicketDialog
        (
            DateiKey fileKey,
            NachrichtAnhangKey attachmentAttachmentKey,
            string fileName,
            string fileExtension,
            bool attachmentIstFreigegeben,
            string fileHash,
            bool isRemovable,
            bool explizitFreigegeben,
            bool explizitGesperrt
        )
        {
            var attachmentViewModel = new AttachmentViewModel
            (
                fileKey,
                attachmentAttachmentKey,
                fileName,
                fileExtension,
                attachmentIstFreigegeben,
                fileHash,
                isRemovable,
                explizitFreigegeben,
                explizitGesperrt
            );

            return attachmentViewModel;
        }

        /// <summary>
        /// This method and CreateAttachmentFromFileOnHardDisk call the same file path constructor.
        /// Both therefore give a shared, explicitly shared row with no keys.
        /// </summary>
        public AttachmentViewModel CreateAttachmentForExistingDraft(string filePath, string getFileHash,
            bool isRemovable)
        {
            var attachmentViewModel = new AttachmentViewModel(filePath, getFileHash, isRemovable);
            return attachmentViewModel;
        }

        public AttachmentViewModel CreateAttachmentFromFileOnHardDisk(string filePath, string getHash, bool isRemovable)
        {
            var attachmentViewModel = new AttachmentViewModel(filePath, getHash, isRemovable);
            return attachmentViewModel;
        }
    }
}
