/*
 * Checks the message subject with MessageSubject.ValidateMessageSubject against the ticket's
 * unique id. Each error it reports becomes a localized message, and these are joined one per line.
 */
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage
{
    internal class SubjectValidationRule : ValidationRuleBase<CreateMessageViewModel>
    {
        /// <summary>
        /// Kept from UpdateValidationRules; when it is null, subjects are not checked.
        /// </summary>
        private readonly string _ticketUniqueId;

        public SubjectValidationRule(string ticketUniqueId)
        {
            _ticketUniqueId = ticketUniqueId;
        }

        public override string ValidateProperty(
            CreateMessageViewModel validationObject,
            string propertyName)
        {
            // Only the Subject property is checked; all others pass at once.
            if (!propertyName.Equals(nameof(validationObject.Subject)) || _ticketUniqueId == null)
            {
                return ValidationConstants.NoError();
            }

            var messageSubjectValidationResult = MessageSubject.ValidateMessageSubject(validationObject.Subject, _ticketUniqueId);
            if (!messageSubjectValidationResult.Success)
            {
                var errorMessageParts = new List<string>();
                // Errors keep their order. For example, a subject that is too long and lacks the
                // ticket number gives two lines in that order.
                foreach (var error in messageSubjectValidationResult.Errors)
                {
                    switch (error)
                    {
                        case Core.Domain.Validation.MessageValidationError.BetreffZuLang:
                            errorMessageParts.Add(Resources.NachrichtErstellen_Validation_BetreffZuLang);

                            break;
                        case Core.Domain.Validation.MessageValidationError.BetreffOhneTicketnummer:
                            errorMessageParts.Add(Resources.NachrichtErstellen_Validation_BetreffOhneTicketnummer);
                            break;
                        default:
                            // Any error kind other than these two throws instead of showing a
                            // message, so a new kind needs its own case here.
                            throw new NotSupportedException();
                    }
                }

                return string.Join(Environment.NewLine, errorMessageParts);
            }

            return ValidationConstants.NoError();
        }
    }
}
