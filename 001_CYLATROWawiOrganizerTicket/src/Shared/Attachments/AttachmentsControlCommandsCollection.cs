/*
 * Groups the six commands of the attachments control into one observable object, so the view can
 * bind to each command by property name. Every property is get-only and assigned once in the
 * constructor. The factory in this folder fills all six with commands built on one controller.
 * Replacing a command therefore means building a new collection.
 */
using CYLATRO.Shared.Patterns.Observable;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

public class AttachmentsControlCommandsCollection : ObservableObject
{
    /// <summary>
    /// The parameter order here must match the argument order in the factory. Each parameter has a
    /// distinct type, so a mismatch fails to compile.
    /// </summary>
    public AttachmentsControlCommandsCollection(AddUploadedFileThroughDragDropCommand addUploadedFileThroughDragDropCommand, CardViewKeyDownCommand cardViewKeyDownCommand, SearchForAttachmentsCommand searchForAttachmentsCommand, ExplicitlyShareCurrentlySelectedAttachmentsCommand explicitlyShareCurrentlySelectedAttachmentsCommand, ExplicitlyUnshareCurrentlySelectedAttachmentsCommand explicitlyUnshareCurrentlySelectedAttachmentsCommand, SaveAttachmentsCommand saveAsCommand)
    {
        AddUploadedFileThroughDragDropCommand = addUploadedFileThroughDragDropCommand;
        CardViewKeyDownCommand = cardViewKeyDownCommand;
        SearchForAttachmentsCommand = searchForAttachmentsCommand;
        ExplicitlyShareCurrentlySelectedAttachmentsCommand = explicitlyShareCurrentlySelectedAttachmentsCommand;
        ExplicitlyUnshareCurrentlySelectedAttachmentsCommand = explicitlyUnshareCurrentlySelectedAttachmentsCommand;
        SaveAsCommand = saveAsCommand;
    }

    public AddUploadedFileThroughDragDropCommand AddUploadedFileThroughDragDropCommand { get; }
    public CardViewKeyDownCommand CardViewKeyDownCommand { get; }
    public SearchForAttachmentsCommand SearchForAttachmentsCommand { get; }
    public ExplicitlyShareCurrentlySelectedAttachmentsCommand ExplicitlyShareCurrentlySelectedAttachmentsCommand { get; }
    public ExplicitlyUnshareCurrentlySelectedAttachmentsCommand ExplicitlyUnshareCurrentlySelectedAttachmentsCommand { get; }
    /// <summary>
    /// The save command is exposed under the name SaveAsCommand, not under the name of its type, so
    /// bindings must use this property name.
    /// </summary>
    public SaveAttachmentsCommand SaveAsCommand { get; }
}
