/*
 * Builds the attachment commands for one controller, giving all six commands the same controller
 * instance so each acts on that controller's state.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;

internal static class AttachmentsCommandsCollectionFactory
{
    /// <summary>
    /// Method to hide new-power in Commands constructor
    /// </summary>
    internal static AttachmentsControlCommandsCollection BuildCommandsCollection(AttachmentsController controller)
    {
        // The target-typed new binds these arguments by position to the collection constructor, so
        // their order must match it; the last one is exposed as SaveAsCommand.
        return new (
                           new AddUploadedFileThroughDragDropCommand(controller),
                           new CardViewKeyDownCommand(controller),
                           new SearchForAttachmentsCommand(controller),
                           new ExplicitlyShareCurrentlySelectedAttachmentsCommand(controller),
                           new ExplicitlyUnshareCurrentlySelectedAttachmentsCommand(controller),
                           new SaveAttachmentsCommand(controller)
                          );
    }
}
