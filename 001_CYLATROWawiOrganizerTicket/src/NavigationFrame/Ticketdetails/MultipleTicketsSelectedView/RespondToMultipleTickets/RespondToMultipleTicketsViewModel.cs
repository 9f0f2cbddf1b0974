/*
 * Backs the multi-ticket response form: the HTML body, the subject, an optional status change,
 * attachments and the sending-channel selection, plus the recipient rows and status choices that
 * the dialog controller adds. The validation rules registered in the constructor are what the
 * dialog's CanCommit and ValidateDialog evaluate through Validator.
 */
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using System.Collections.ObjectModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView.RespondToMultipleTickets
{
    public class RespondToMultipleTicketsViewModel : HtmlContentViewModelBase
    {
        private string _responseSubject;
        private TicketStatusViewModel _selectedStatus;
        private bool _updateStatusAfterwards;

        /// <summary>
        /// Getter-only and created empty here, so the dialog controller fills these collections
        /// with AddRange rather than assigning new ones.
        /// </summary>
        public ObservableCollection<RespondToMultipleTicketsTicketRecipientViewModel> TicketRecipients { get; } = new ObservableCollection<RespondToMultipleTicketsTicketRecipientViewModel>();

        public ObservableCollection<TicketStatusViewModel> AvailableStatuses { get; } = new ObservableCollection<TicketStatusViewModel>();

        internal RespondToMultipleTicketsViewModel(
            AttachmentsControlViewModel attachmentsControlViewModel,
            EmailAusgangskanalSelectionViewModel emailAusgangskanalSelectionViewModel)
        {
            AttachmentsControlViewModel = attachmentsControlViewModel;
            EmailAusgangskanalSelectionViewModel = emailAusgangskanalSelectionViewModel;
            
            // Both rules are registered at construction, so every validation of this object checks
            // the content and the subject.
            Validator.AddValidationRule(new ContentValidationRule());
            Validator.AddValidationRule(new SubjectValidationRule());
        }

        public string ResponseText
        {
            get => HtmlContent;
            set
            {
                // An unchanged value is ignored. A new value goes through ChangeDocumentData with
                // the current IsTrustedAbsender and AllowAllImages settings. The change
                // notification fires only if that call returns true, so a rejected update raises
                // nothing.
                if (HtmlContent != value
                    && ChangeDocumentData(value, IsTrustedAbsender, AllowAllImages))
                {
                    RaisePropertyChanged(nameof(ResponseText));
                }
            }
        }

        public string ResponseSubject
        {
            get => _responseSubject;
            set => SetField(ref _responseSubject, value);
        }

        public TicketStatusViewModel SelectedStatus
        {
            get => _selectedStatus;
            set => SetField(ref _selectedStatus, value);
        }
        
        public bool UpdateStatusAfterwards
        {
            get => _updateStatusAfterwards;
            set => SetField(ref _updateStatusAfterwards, value);
        }
        
        public AttachmentsControlViewModel AttachmentsControlViewModel { get; }
        
        public EmailAusgangskanalSelectionViewModel EmailAusgangskanalSelectionViewModel { get; }
    }
}
