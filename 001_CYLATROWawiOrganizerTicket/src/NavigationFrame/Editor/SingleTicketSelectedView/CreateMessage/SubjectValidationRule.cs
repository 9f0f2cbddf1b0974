/*
 * Reports a too-long message subject for the ticket it was created with; only the Subject property
 * is checked, and any other result counts as valid.
 */
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Validation;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.CreateMessage
{
    using Ticket = global::CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket.Ticket;

    internal class SubjectValidationRule : ValidationRuleBase<CreateMessageViewModel>
    {
        private readonly Ticket _ticket;

        public SubjectValidationRule(Ticket ticket)
        {
            _ticket = ticket;
        }

        public override string ValidateProperty(CreateMessageViewModel validationObject, string propertyName)
        {
            if (propertyName.Equals(nameof(validationObject.Subject)))
            {
                // With no ticket no check runs; otherwise the subject is validated together with
                // the ticket's UniqueId.
                var subjectValidationResult = _ticket == null ? null : MessageSubject.ValidateMessageSubject(validationObject.Subject, _ticket.UniqueId);
                // Only the MessageSubjectTooLong error produces a message; a failed result that
                // carries other errors still falls through to no error.
                if (subjectValidationResult != null && !subjectValidationResult.Success && subjectValidationResult.Errors.Contains(MessageValidationError.MessageSubjectTooLong))
                {
                    return CYLATRO_Wawi_Organizer_Ticket.NachrichtErstellen_Validation_BetreffZuLang;
                }
            }
            return ValidationConstants.NoError();
        }
    }
}
