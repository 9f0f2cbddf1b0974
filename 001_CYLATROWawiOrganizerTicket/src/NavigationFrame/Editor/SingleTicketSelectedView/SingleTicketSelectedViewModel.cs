/*
 * Holds the view models of the ticket details pane and the two editors, plus three flags that
 * choose which of them is visible. Each flag setter goes through SetField from the base class so
 * the view can react to changes, while the child view models are fixed at construction and
 * read-only.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.CreateMessage;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.CreateNote;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView
{
    public sealed class SingleTicketSelectedViewModel : WawiViewModelBase
    {
        private bool _isNoteEditorVisible;
        private bool _isMessageEditorVisible;
        /// <summary>
        /// Only this flag starts true, so the details pane is shown until an editor is opened.
        /// </summary>
        private bool _isTicketDetailsViewVisible = true;

        public SingleTicketSelectedViewModel(
            TicketDetailsViewModel ticketDetailsViewModel,
            CreateMessageViewModel createMessageViewModel,
            CreateNoteViewModel createNoteViewModel)
        {
            TicketDetailsViewModel = ticketDetailsViewModel;
            CreateMessageViewModel = createMessageViewModel;
            CreateNoteViewModel = createNoteViewModel;
        }

        public CreateMessageViewModel CreateMessageViewModel { get; }
        public CreateNoteViewModel CreateNoteViewModel { get; }

        /// <summary>
        /// The controller's Show and Hide methods set exactly one of these three flags; its Save
        /// method reads them to pick which editor to save.
        /// </summary>
        public bool IsNoteEditorVisible
        {
            get => _isNoteEditorVisible;
            set => SetField(ref _isNoteEditorVisible, value);
        }

        public bool IsMessageEditorVisible
        {
            get => _isMessageEditorVisible;
            set => SetField(ref _isMessageEditorVisible, value);
        }

        public TicketDetailsViewModel TicketDetailsViewModel { get; }
        public bool IsTicketDetailsViewVisible
        {
            get => _isTicketDetailsViewVisible;
            set => SetField(ref _isTicketDetailsViewVisible, value);
        }
    }
}
