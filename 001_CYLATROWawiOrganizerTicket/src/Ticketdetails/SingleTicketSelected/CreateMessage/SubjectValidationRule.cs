/*
 * Validates the subject against the ticket's unique id through
 * MessageSubject.ValidateMessageSubject. Each reported error is turned into its resource message,
 * and the messages are joined with newlines. The check runs only for the Subject property, and
 * only when a ticket id was supplied.
 */
using System.Collections.Generic;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage
{
    internal class SubjectValidationRule : ValidationRuleBase<CreateMessageViewModel>
    {
        private readonly string _ticketUniqueId;

        public SubjectValidationRule(string ticketUniqueId)
        {
            _ticketUniqueId = ticketUniqueId;
        }

        public override string ValidateProperty(CreateMessageViewModel validationObject, string propertyName)
        {
            // A null ticket id turns the subject check off completely.
            if (!propertyName.Equals(nameof(CreateMessageViewModel.Subject)) || _ticketUniqueId == null)
            {
                return ValidationConstants.NoError();
            }

            MessageValidationResult validationResult =
                MessageSubject.ValidateMessageSubject(validationObject.Subject, _ticketUniqueId);
            if (!validationResult.Success)
            {
                var errorStrings = new List<string>();
                // Both errors can be reported at once, for example a subject that is too long and
                // has no ticket number, which gives two lines.
                foreach (MessageValidationError error in validationResult.Errors)
                {
                    switch (error)
                    {
                        case MessageValidationError.TooLong:
                            errorStrings.Add(
                                Properties
                                    .Resources
                                    .NachrichtErstellen_Validation_BetreffZuLang);
                            break;
                        case MessageValidationError.NoTicketNumber:
                            errorStrings.Add(
                                Properties
                                    .Resources
                                    .NachrichtErstellen_Validation_BetreffOhneTicketnummer);
                            break;
                        // Any other MessageValidationError value throws NotSupportedException, so
                        // every error kind needs its own case here.
                        default:
                            throw new System.NotSupportedException();
                    }
                }

                // With a single error the result is just that message; with several, they are
                // joined with Environment.NewLine.
                return string.Join(System.Environment.NewLine, errorStrings);
            }

            return ValidationConstants.NoError();
        }
    }
}
