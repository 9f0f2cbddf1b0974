/*
 * Bundles the save and cancel commands into one object, which CreateMessageViewModel exposes as
 * Commands for binding.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage
{
    public class CreateMessageViewCommands : WawiViewModelBase
    {
        #region Constructors and Destructors

        /// <summary>
        /// Both command instances are supplied by the caller and kept as given.
        /// </summary>
        public CreateMessageViewCommands(SaveCommand saveCommand, CancelMessageCommand cancelCommand)
        {
            this.SaveCommand = saveCommand;
            this.CancelCommand = cancelCommand;
        }

        #endregion

        #region Public Properties
        public SaveCommand SaveCommand { get; }
        public CancelMessageCommand CancelCommand { get; }
        #endregion
    }
}
