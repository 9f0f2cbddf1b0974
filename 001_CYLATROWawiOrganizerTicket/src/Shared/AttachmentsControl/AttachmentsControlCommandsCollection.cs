/*
 * Holds the six attachment commands as get-only properties for the view to bind to.
 * AttachmentsCommandsCollectionFactory builds it, and none of the properties change after
 * construction, so this class itself never raises a property-change notification.
 */
using CYLATRO.Shared.Patterns.Observable;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
{
    public class AttachmentsControlCommandsCollection : ObservableObject
    {
        /// <summary>
        /// The factory passes its arguments by position, so reordering these parameters would
        /// silently assign commands to the wrong properties wherever the types coincide, and would
        /// fail to compile otherwise.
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

        public ExplicitlyShareCurrentlySelectedAttachmentsCommand ExplicitlyShareCurrentlySelectedAttachmentsCommand
        {
            get;
        }

        public ExplicitlyUnshareCurrentlySelectedAttachmentsCommand
                ExplicitlyUnshareCurrentlySelectedAttachmentsCommand { get; }

        /// <summary>
        /// The SaveAttachmentsCommand is exposed under the name SaveAsCommand, so bindings must use
        /// that name.
        /// </summary>
        public SaveAttachmentsCommand SaveAsCommand { get; }
    }
}
