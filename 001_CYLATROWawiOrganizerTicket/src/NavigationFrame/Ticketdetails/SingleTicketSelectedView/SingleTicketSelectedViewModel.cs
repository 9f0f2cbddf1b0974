/*
 * Holds which view model is shown for the selected ticket, either details or one of the three
 * editors. It exposes one visibility flag per editor type, derived from that value. Deactivate
 * forwards to whichever editor is current and ignores other types, including null.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateNote;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateTelefonat;


namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView;

public sealed class SingleTicketSelectedViewModel : WawiViewModelBase
{
    #region fields

    private CYLATRO.Mvvm.ViewModel.IDeprecatedViewModel _currentDisplayViewModel;

    #endregion // fields

    #region methods

    /// <summary>
    /// At most one branch runs. For TicketDetailsViewModel or null, nothing happens.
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

    #endregion // methods

    #region properties

    public CYLATRO.Mvvm.ViewModel.IDeprecatedViewModel CurrentDisplayViewModel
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
    /// This flag and the two below are computed on each read and have no backing field. They rely
    /// on the notifications raised by the CurrentDisplayViewModel setter. When the current value is
    /// null, all three are false.
    /// </summary>
    public bool IsNoteEditorVisible
    {
        get => CurrentDisplayViewModel is CreateNoteViewModel;
    }

    public bool IsMessageEditorVisible
    {
        get => CurrentDisplayViewModel is CreateMessageViewModel;
    }

    public bool IsTelefonatEditorVisible
    {
        get => CurrentDisplayViewModel is CreateTelefonatViewModel;
    }
    #endregion // properties
}
