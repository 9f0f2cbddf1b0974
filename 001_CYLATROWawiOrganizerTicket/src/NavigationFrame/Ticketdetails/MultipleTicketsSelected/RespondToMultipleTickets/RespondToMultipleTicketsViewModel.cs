/*
 * View model for the multi-ticket answer dialog. It holds the recipient rows, selectable statuses,
 * attachments and channel selection, plus the subject, the HTML body and an optional status
 * change. The body is kept in the base class's HTML content: ResponseText reads it there and
 * writes it through ChangeDocumentData. Two validation rules, for content and for subject, are
 * registered in the constructor. The dialog controller runs them to enable and validate its send
 * command.
 */
using System;
using System.Collections.ObjectModel;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Shared.EmailAusgangskanalSelection;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelected.RespondToMultipleTickets
{
    public class RespondToMultipleTicketsViewModel : HtmlContentViewModelBase
    {
        private string _responseSubject;

        private TicketStatusViewModel _selectedStatus;

        private bool _updateStatusAfterwards;

        internal RespondToMultipleTicketsViewModel(AttachmentsControlViewModel attachmentsControlViewModel, EmailAusgangskanalSelectionViewModel emailAusgangskanalSelectionViewModel) : base(string.Empty)
        {
            AttachmentsControlViewModel = attachmentsControlViewModel;
            EmailAusgangskanalSelectionViewModel = emailAusgangskanalSelectionViewModel;
            // The content rule is registered first, then the subject rule. Both run whenever
            // Validator.ValidateObject checks this instance, as CanCommit and ValidateDialog do.
            Validator.AddValidationRule(new ContentValidationRule());
            Validator.AddValidationRule(new SubjectValidationRule());
        }

        /// <summary>
        /// Filled by the dialog controller's SetDialogData and re-aligned in its OnInitialize.
        /// Because it is initialised inline, it is never null.
        /// </summary>
        public ObservableCollection<RespondToMultipleTicketsTicketRecipientViewModel> TicketRecipients { get; } =
            new ObservableCollection<RespondToMultipleTicketsTicketRecipientViewModel>();

        public ObservableCollection<TicketStatusViewModel> AvailableStatuses { get; } =
            new ObservableCollection<TicketStatusViewModel>();
        public AttachmentsControlViewModel AttachmentsControlViewModel { get; }

        public EmailAusgangskanalSelectionViewModel EmailAusgangskanalSelectionViewModel { get; }

        public string ResponseText
        {
            get => HtmlContent;
            set
            {
                // The ordinal comparison skips the update when the text is identical character for
                // character. ChangeDocumentData receives the current IsTrustedAbsender and
                // AllowAllImages values, and a false result suppresses the change notification.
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

    /// <summary>
    /// Checks only ResponseSubject; every other property name returns NoError. A null or empty
    /// subject yields the required-field error for Betreff. A subject of only spaces passes,
    /// because only IsNullOrEmpty is checked.
    /// </summary>
    public class SubjectValidationRule : ValidationRuleBase<RespondToMultipleTicketsViewModel>
    {
        public override string ValidateProperty(RespondToMultipleTicketsViewModel validationObject, string propertyName)
        {
            if (propertyName.Equals(nameof(RespondToMultipleTicketsViewModel.ResponseSubject)))
            {
                return !string.IsNullOrEmpty(validationObject.ResponseSubject) ? ValidationConstants.NoError() : ValidationConstants.RequiredFieldMissing("Betreff");
            }
            return ValidationConstants.NoError();
        }
    }
}
