/*
 * Tracks which editor view model (note, message or Telefonat) is shown for a single selected
 * ticket and exposes one visibility flag per editor type for bindings. Setting
 * CurrentDisplayViewModel raises change notifications for all three flags. Deactivate forwards to
 * the current editor when it is one of those three types.
 */
using CYLATRO.Mvvm.ViewModel;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateNote;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateTelefonat;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected;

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
    /// A null value or a view model of any other type makes all three flags false.
    /// </summary>
    public bool IsNoteEditorVisible => CurrentDisplayViewModel is CreateNoteViewModel;

    public bool IsMessageEditorVisible => CurrentDisplayViewModel is CreateMessageViewModel;

    public bool IsTelefonatEditorVisible => CurrentDisplayViewModel is CreateTelefonatViewModel;

    /// <summary>
    /// Does nothing when the current value is null or of another type. Only the first matching
    /// branch runs.
    /// </summary>
    internal void Deactivate()
    {
        if (CurrentDisplayViewModel is CreateMessageViewModel createMessageViewModel)
        {
            createMessageViewModel.Deactivate();
        }
        else if (CurrentDisplayViewModel is CreateNoteViewModel createNoteViewModel)
        {
            createNoteViewModel.Deactivate();
        }
        else if (CurrentDisplayViewModel is CreateTelefonatViewModel createTelefonatViewModel)
        {
            createTelefonatViewModel.Deactivate();
        }
    }
}
