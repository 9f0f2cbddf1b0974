/*
 * View model of the telefonat form: HTML content from the base class, a phone number, a direction
 * chosen from incoming and outgoing, attachments and save and cancel commands. The constructor
 * registers two validation rules on the base validator, one requiring content and one requiring a
 * phone number. RequestTextCommit and Deactivate raise TextCommitRequested, which the view handles
 * so editor text is written back before the content is read.
 */
using System;
using System.Collections.ObjectModel;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateTelefonat
{
    public sealed class CreateTelefonatViewModel : HtmlContentViewModelBase
    {
        private string _telefonnummer;
        private MessageDirectionViewModel _selectedDirection;

        /// <summary>
        /// The base starts with empty document content; the attachments view model is the one owned
        /// by the attachments controller.
        /// </summary>
        internal CreateTelefonatViewModel(AttachmentsControlViewModel fileUploadControlViewModel, SaveCommand saveCommand, ResetCommand resetCommand) : base(string.Empty)
        {
            FileUploadControlViewModel = fileUploadControlViewModel;

            // Incoming is created separately so the same instance can be both in the list and the
            // initial selection; a combo box matches its selection by reference.
            var incomingDirection = new MessageDirectionViewModel(Data.Contracts.TransferObjects.Organizer.Enumerations.MessageDirection.Incoming);
            AvailableDirections = new ObservableCollection<MessageDirectionViewModel>()
            {
                incomingDirection,
                new (Data.Contracts.TransferObjects.Organizer.Enumerations.MessageDirection.Outgoing)
            };
            SelectedDirection = incomingDirection;
            
            SaveCommand = saveCommand;
            CancelCommand = resetCommand;

            // Validation fails while either the content or the phone number is blank.
            Validator.AddValidationRule(new ContentValidationRule());
            Validator.AddValidationRule(new TelefonnummerValidationRule());
        }

        public AttachmentsControlViewModel FileUploadControlViewModel { get; }
        public SaveCommand SaveCommand { get; internal set; }
        public ResetCommand CancelCommand { get; internal set; }
        public ObservableCollection<MessageDirectionViewModel> AvailableDirections { get; }
        
        public string Telefonnummer
        {
            get { return _telefonnummer; }
            set { SetField(ref _telefonnummer, value); }
        }

        public MessageDirectionViewModel SelectedDirection
        {
            get { return _selectedDirection; }
            set { SetField(ref _selectedDirection, value); }
        }
        
        /// <summary>
        /// Deactivating commits the editor text so it is not lost when the panel is left.
        /// </summary>
        internal void Deactivate()
        {
            RequestTextCommit();
        }

        /// <summary>
        /// Subscribed to by the view; with no subscriber, RequestTextCommit does nothing.
        /// </summary>
        internal event Action TextCommitRequested;

        internal void RequestTextCommit()
        {
            TextCommitRequested?.Invoke();
        }
    }
}
