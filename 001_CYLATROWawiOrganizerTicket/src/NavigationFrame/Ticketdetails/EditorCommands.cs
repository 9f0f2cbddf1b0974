/*
 * Exposes the save and reset commands on one view model for binding. Both are created elsewhere
 * and passed in.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails;

public class EditorCommands : WawiViewModelBase
{
    internal EditorCommands(SaveCommand saveCommand, ResetCommand resetCommand)
    {
        SaveCommand = saveCommand;
        ResetCommand = resetCommand;
    }

    public SaveCommand SaveCommand { get; }
    public ResetCommand ResetCommand { get; }
}
