/*
 * Bundles the single-ticket editor's save and reset commands into one view model so a view can
 * bind both from one object.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails;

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
