/*
 * Builds the six commands of the attachments control and gives every one of them the same
 * controller, so they all act on one shared attachments state. The types of the arguments fix
 * which slot in the collection each command fills.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

internal static class AttachmentsCommandsCollectionFactory
{
    internal static AttachmentsControlCommandsCollection BuildCommandsCollection(AttachmentsController controller)
    {
        return new AttachmentsControlCommandsCollection(
            new AddUploadedFileThroughDragDropCommand(controller),
            new CardViewKeyDownCommand(controller),
            new SearchForAttachmentsCommand(controller),
            new ExplicitlyShareCurrentlySelectedAttachmentsCommand(controller),
            new ExplicitlyUnshareCurrentlySelectedAttachmentsCommand(controller),
            new SaveAttachmentsCommand(controller));
    }
}
