/*
 * Checks the subject of a message against the rules for the ticket given in the constructor.
 * MessageSubject.ValidateMessageSubject reports the failures as error codes. Each code is turned
 * into a localized message, and the messages are joined into one line per error. A null ticket id
 * turns the rule off, and so does any property other than Subject.
 */
using System;
using System.Collections.Generic;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage
{
    internal class SubjectValidationRule : ValidationRuleBase<CreateMessageViewModel>
    {
        /// <summary>
        /// May be null, which is how UpdateValidationRules marks a message for which no ticket
        /// number is required in the subject.
        /// </summary>
        private readonly string _ticketUniqueId;

        public SubjectValidationRule(string ticketUniqueId)
        {
            _ticketUniqueId = ticketUniqueId;
        }

        public override string ValidateProperty(CreateMessageViewModel validationObject, string propertyName)
        {
            var isSubjectProperty = propertyName.Equals(nameof(CreateMessageViewModel.Subject));

            if (!isSubjectProperty || _ticketUniqueId == null) //wenn neues Ticket angelegt wird muss die ID nicht angegeben werden.
            {
                return ValidationConstants.NoError();
            }

            var result = MessageSubject.ValidateMessageSubject(validationObject.Subject, _ticketUniqueId);

            if (!result.Success)
            {
                var validationSubjectMessages = new List<string>();
                // A subject that is too long and also lacks the ticket number produces both
                // messages, in the order the errors are returned, separated by a line break.
                foreach (var error in result.Errors)
                {
                    switch (error)
                    {
                        case Core.Domain.Validation.MessageValidationError.BetreffZuLang:
                            validationSubjectMessages.Add(Resources.NachrichtErstellen_Validation_BetreffZuLang);
                            break;
                        case Core.Domain.Validation.MessageValidationError.BetreffOhneTicketnummer:
                            validationSubjectMessages.Add(Resources.NachrichtErstellen_Validation_BetreffOhneTicketnummer);
                            break;
                        default:
                            // An error code with no mapped message throws instead of being
                            // ignored, so each new error code needs its own case here.
                            throw new ArgumentOutOfRangeException();
                    }
                }
                return String.Join(Environment.NewLine, validationSubjectMessages);
            }

            return ValidationConstants.NoError();
        }
    }
}
