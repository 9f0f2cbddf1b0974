/*
 * Tracks which editor (note, message or phone call) is shown for the single selected ticket, and
 * gives bindings one visibility flag per editor. Setting CurrentDisplayViewModel refreshes all
 * three flags. Deactivate forwards to whichever editor is current.
 */
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Mvvm.ViewModel;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateNote;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateTelefonat;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected
{
    public sealed class SingleTicketSelectedViewModel : WawiViewModelBase
    {
        private IDeprecatedViewModel _currentDisplayViewModel;

        public IDeprecatedViewModel CurrentDisplayViewModel
        {
            get => _currentDisplayViewModel;
            set
            {
                SetField(ref _currentDisplayViewModel, value);
                // The editor visibility flags derive from this value, so bindings on them must be told
                // separately.
                RaisePropertyChanged(nameof(IsNoteEditorVisible));
                RaisePropertyChanged(nameof(IsMessageEditorVisible));
                RaisePropertyChanged(nameof(IsTelefonatEditorVisible));
            }
        }

        /// <summary>
        /// Each flag is a type test on the same value, so at most one is true at a time. All three
        /// are false when the value is null or of another type.
        /// </summary>
        public bool IsNoteEditorVisible => CurrentDisplayViewModel is CreateNoteViewModel;

        public bool IsMessageEditorVisible => CurrentDisplayViewModel is CreateMessageViewModel;

        public bool IsTelefonatEditorVisible => CurrentDisplayViewModel is CreateTelefonatViewModel;

        internal void Deactivate()
        {
            // A null or unrelated current view model matches no case, so nothing is deactivated.
            switch (CurrentDisplayViewModel)
            {
                case CreateMessageViewModel message:
                    message.Deactivate();
                    break;
                case CreateNoteViewModel note:
                    note.Deactivate();
                    break;
                case CreateTelefonatViewModel telefonat:
                    telefonat.Deactivate();
                    break;
            }
        }
    }
}
