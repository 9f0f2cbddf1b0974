/*
 * Groups the save and cancel commands so the view can bind to both through one object.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage
{
    public class CreateMessageViewCommands : WawiViewModelBase
    {
        public CreateMessageViewCommands(SaveCommand saveCommand, CancelMessageCommand cancelCommand)
        {
            SaveCommand = saveCommand;
            CancelCommand = cancelCommand;
        }

        public SaveCommand SaveCommand { get; }

        public CancelMessageCommand CancelCommand { get; }
    }
}
