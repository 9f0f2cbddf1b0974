/*
 * View model for the dialog content: the response text (kept as the inherited HTML content),
 * subject, chosen status and whether to update it, plus the recipient rows and status choices the
 * dialog controller fills. Attachments and e-mail output channel selection live in their own child
 * view models passed to the constructor. Two validation rules are registered at construction, and
 * the dialog controller queries that validator to enable sending and to validate before
 * committing.
 */
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using System;
using System.Collections.ObjectModel;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets
{
    public class RespondToMultipleTicketsViewModel : HtmlContentViewModelBase
    {
        private string _responseSubject;
        private TicketStatusViewModel _selectedStatus;
        private bool _updateStatusAfterwards;

        public ObservableCollection<RespondToMultipleTicketsTicketRecipientViewModel> TicketRecipients { get; } = new ObservableCollection<RespondToMultipleTicketsTicketRecipientViewModel>();

        public ObservableCollection<TicketStatusViewModel> AvailableStatuses { get; } = new ObservableCollection<TicketStatusViewModel>();

        internal RespondToMultipleTicketsViewModel(AttachmentsControlViewModel attachmentsControlViewModel,
            EmailAusgangskanalSelectionViewModel emailAusgangskanalSelectionViewModel)
            : base(string.Empty)
        {
            AttachmentsControlViewModel = attachmentsControlViewModel;
            EmailAusgangskanalSelectionViewModel = emailAusgangskanalSelectionViewModel;

            // Registered here, so every validator query on this view model checks both content and
            // subject.
            Validator.AddValidationRule(new ContentValidationRule());
            Validator.AddValidationRule(new SubjectValidationRule());
        }

        public AttachmentsControlViewModel AttachmentsControlViewModel { get; }

        public EmailAusgangskanalSelectionViewModel EmailAusgangskanalSelectionViewModel { get; }

        public string ResponseText
        {
            get => HtmlContent;
            set
            {
                // An ordinal comparison skips unchanged text, e.g. setting "abc" while HtmlContent
                // is "abc" does nothing; otherwise the notification is raised only when
                // ChangeDocumentData returns true.
                if (!string.Equals(HtmlContent, value, StringComparison.Ordinal) && ChangeDocumentData(value, IsTrustedAbsender, AllowAllImages))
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
    }

    public class SubjectValidationRule : ValidationRuleBase<RespondToMultipleTicketsViewModel>
    {
        public override string ValidateProperty(RespondToMultipleTicketsViewModel validationObject, string propertyName)
        {
            // Only the ResponseSubject property is checked; every other property name yields no
            // error. A null or empty subject gives the required-field error labelled "Betreff",
            // while a whitespace-only subject such as " " passes because IsNullOrEmpty does not
            // trim.
            if (propertyName.Equals(nameof(RespondToMultipleTicketsViewModel.ResponseSubject)))
            {
                return !string.IsNullOrEmpty(validationObject.ResponseSubject) ?
                    ValidationConstants.NoError()
                    : ValidationConstants.RequiredFieldMissing("Betreff");
            }

            return ValidationConstants.NoError();
        }
    }
}
