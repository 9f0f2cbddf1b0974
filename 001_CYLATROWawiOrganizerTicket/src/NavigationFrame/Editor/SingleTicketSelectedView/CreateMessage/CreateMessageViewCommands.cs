using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.CreateMessage
{
    /// <summary>
    /// The Commands for <see cref="CreateMessageView"/>
    /// </summary>
    /// <inheritdoc />
    public class CreateMessageViewCommands : WawiViewModelBase
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="CreateMessageViewCommands"/> Klasse.
        /// </summary>
        public CreateMessageViewCommands(SaveCommand saveCommand, ResetCommand cancelCommand)
        {
            // Groups the save and reset commands in one object so the view can bind to both.
            SaveCommand = saveCommand;
            CancelCommand = cancelCommand;
        }

        public SaveCommand SaveCommand { get; }

        public ResetCommand CancelCommand { get; }
    }
}
